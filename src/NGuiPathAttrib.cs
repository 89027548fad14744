/*
 * Attributes that tie UI model classes and their members to NGUI widget lookup paths: a root path
 * for a whole model, and per-member paths carrying an element kind, an event callback name and,
 * for repeated widgets, a numbered start and end.
 */
using System;

/// <summary>
/// 标识NGUI模型嵌套路径
/// </summary>
public class NGuiPathRootAttrib : System.Attribute
{
    public NGuiPathRootAttrib(string path)
    {
        this.Path = path;
    }

    /// <summary>
    /// Leaves Path null, so the path has to be given through the named Path property where the
    /// attribute is applied.
    /// </summary>
    public NGuiPathRootAttrib()
    {        
    }

    public string Path
    {
        get;
        set;
    }
}

/// <summary>
/// 标识NGUI模型对应于查找WIDGET的路径及更多属性
/// </summary>
public class NGuiPathAttrib : System.Attribute
{
    /// <summary>
    /// Values 1, 2, 4 and 8 are distinct bits, so a bitwise OR of several kinds can still be told
    /// apart; SingleElement is 0 and adds no bit.
    /// </summary>
    public enum EnumElementType
    {
        SingleElement = 0,//单个元素
        MutiElement =  1,//多个元素

        EventElementOnClick = 2,//点击事件
        EventElementOnPress = 4,//长按事件

        EventTabChange = 8,//Tab切换
    }

    /// <summary>
    /// Every property keeps its default: ElementType is SingleElement (0), Path and EventCallBack
    /// are null, and both range bounds are 0.
    /// </summary>
    public NGuiPathAttrib()
    {
    }

    public NGuiPathAttrib(string path)
    {
        this.Path = path;
    }

    public NGuiPathAttrib(string path,EnumElementType elementType,string eventCallBack)
    {
        this.Path = path;
        this.ElementType = elementType;
        this.EventCallBack = eventCallBack;
    }

    /// <summary>
    /// 用于标识大量格式的WIDGET对应于数据，如背包的ITEM
    /// </summary>
    /// <param name="path"></param>
    /// <param name="elementType"></param>
    /// <param name="eventCallBack"></param>
    /// <param name="mutiFormatStart"></param>
    /// <param name="mutiFormatEnd">0开始</param>
    public NGuiPathAttrib(string path, EnumElementType elementType, string eventCallBack,int mutiFormatStart,int mutiFormatEnd)
    {
        this.Path = path;
        this.ElementType = elementType;
        this.EventCallBack = eventCallBack;
        this.MutiFormatStart = mutiFormatStart;
        this.MutiFormatEnd = mutiFormatEnd;
    }

    public EnumElementType ElementType
    {
        get;
        set;
    }

    /// <summary>
    /// WIDGET名称或路径 或 这种格式NAME(0-1)
    /// </summary>
    public string Path
    {
        get;
        set;
    }

    public string EventCallBack
    {
        get;
        set;
    }

    /// <summary>
    /// Set only by the five-argument constructor; the other constructors leave both bounds at 0.
    /// </summary>
    public int MutiFormatStart
    {
        get;
        set;
    }

    public int MutiFormatEnd
    {
        get;
        set;
    }
}
