/*
 * Closes every registered window at once by calling each one's CloseImmediate through reflection,
 * using two static dictionaries keyed by the same window name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

public class WindowList
{
    public static Dictionary<string, object> ActiveWindowList = new Dictionary<string, object>();
    public static Dictionary<string, Type> ActiveWindowTypeList = new Dictionary<string, Type>();
	public static void CloseOther()
	{
        MainScript.Instance.StopAllCoroutines();
        foreach (KeyValuePair<string, object> pair in ActiveWindowList)
	    {
            Type windowType = ActiveWindowTypeList[pair.Key];
            if (windowType != null)
            {
                MethodInfo closeMethod = windowType.GetMethod("CloseImmediate");
                closeMethod.Invoke(pair.Value, null);
            }
	    }
	    // Both dictionaries are cleared only after the loop, because changing a dictionary during
	    // foreach throws.
	    ActiveWindowList.Clear();
        ActiveWindowTypeList.Clear();
	}
}
