/*
 * Blends every ColorItem on the body from its current paint to a chosen material. ChangeMaterial
 * takes each listed colour and float property that both materials have, and records its current
 * value and its target value. It then copies the target material onto each item and tweens
 * propertyTweenValue from 0 to 1, whose setter lerps each recorded property on every item's
 * material. The recorded lists are shared state rebuilt on each call, and any running tween is
 * killed first so only one blend writes them.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
namespace Car3D
{
    public class CarBodyColor : MonoBehaviour
    {
        /// <summary>
        /// Must not be empty, because sharedMaterial reads element 0 as the source of the starting
        /// values.
        /// </summary>
        public ColorItem[] colorItems;
        float m_PropertyTweenValue = 0;
        /// <summary>
        /// Length of the blend in seconds.
        /// </summary>
        float duration = 0.5f;
        /// <summary>
        /// Indices line up across m_ColorProperty, m_OriginalColors and m_TargetColors, and the
        /// same holds for the three float lists below.
        /// </summary>
        List<string> m_ColorProperty;
        List<Color> m_OriginalColors;
        List<Color> m_TargetColors;
        List<string> m_FloatProperty;
        List<float> m_OriginalFloats;
        List<float> m_TargetFloats;
        Tweener tweener;
        void Start()
        {

        }

        /// <summary>
        /// Setting this lerps every recorded property on every item's instance material by the
        /// given fraction. At 0.5, an original of (1,0,0,1) and a target of (0,0,1,1) give
        /// (0.5,0,0.5,1). ChangeMaterial's DOTween callback drives it from 0 to 1 and
        /// ChangeMaterialWithOutAnim sets it to 1; it needs the lists built by one of them first.
        /// </summary>
        float propertyTweenValue
        {
            get
            {
                return m_PropertyTweenValue;
            }
            set
            {
                m_PropertyTweenValue = value;
                for (int i = 0, count = colorItems.Length; i < count; ++i)
                {
                    ColorItem colorItem = colorItems[i];
                    for (int j = 0, jCount = m_OriginalColors.Count; j < jCount; j++)
                    {
                        colorItem.material.SetColor(m_ColorProperty[j], Color.Lerp(m_OriginalColors[j], m_TargetColors[j], value));
                    }
                    for (int j = 0, jCount = m_OriginalFloats.Count; j < jCount; j++)
                    {
                        colorItem.material.SetFloat(m_FloatProperty[j], Mathf.Lerp(m_OriginalFloats[j], m_TargetFloats[j], value));
                    }
                }
            }
        }

        /// <summary>
        /// Starting values are read from the first item's shared material, so ColorItem.Start must
        /// have run or this is null.
        /// </summary>
        public Material sharedMaterial
        {
            get
            {
                return colorItems[0].sharedMaterial;
            }
        }

        /// <summary>
        /// Only colorList and floatList decide what blends, and a property missing from either
        /// material is skipped.
        /// </summary>
        public void ChangeMaterial(Material targetMaterial, List<string> vectorList, List<string> texScaleOffsetList, List<string> colorList, List<string> floatList)
        {
            // An earlier blend is stopped where it is, so it no longer writes properties while the
            // lists below are replaced.
            if (tweener != null)
            {
                tweener.Kill();
            }

            int colorPropertyCount = colorList.Count;
            m_ColorProperty = new List<string>();
            m_OriginalColors = new List<Color>();
            m_TargetColors = new List<Color>();
            for (int i = 0; i < colorPropertyCount; ++i)
            {
                string colorProperty = colorList[i];
                
                // 确保targetMaterial和sharedMaterial都包含这个属性之后再执行下一步
                if (!targetMaterial.HasProperty(colorProperty) || !sharedMaterial.HasProperty(colorProperty)) continue;

                m_ColorProperty.Add(colorProperty);
                // The target value is saved before the SetColor below overwrites it on
                // targetMaterial.
                m_TargetColors.Add(targetMaterial.GetColor(colorProperty));
                m_OriginalColors.Add(sharedMaterial.GetColor(colorProperty));
                // Writing the current value into targetMaterial means CopyMaterial hands each item
                // the starting colour rather than the end colour, so nothing jumps before the
                // tween. The caller's targetMaterial keeps these starting values afterwards.
                targetMaterial.SetColor(colorProperty, sharedMaterial.GetColor(colorProperty));
            }
            int floatPropertyCount = floatList.Count;
            m_FloatProperty = new List<string>();
            m_OriginalFloats = new List<float>();
            m_TargetFloats = new List<float>();
            for (int i = 0; i < floatPropertyCount; ++i)
            {
                string floatProperty = floatList[i];

                // 确保targetMaterial和sharedMaterial都包含这个属性之后再执行下一步
                if (!targetMaterial.HasProperty(floatProperty) || !sharedMaterial.HasProperty(floatProperty)) continue;

                m_FloatProperty.Add(floatProperty);
                m_TargetFloats.Add(targetMaterial.GetFloat(floatProperty));
                m_OriginalFloats.Add(sharedMaterial.GetFloat(floatProperty));
                targetMaterial.SetFloat(floatProperty, sharedMaterial.GetFloat(floatProperty));
            }
            int itemsCount = colorItems.Length;
            for (int i = 0; i < itemsCount; ++i)
            {
                ColorItem colorItem = colorItems[i];
                // Shader, keywords and all other properties switch at once here, and only the
                // recorded properties blend.
                colorItem.CopyMaterial(targetMaterial);
            }
            // Applies the originals to every item before the tween begins.
            propertyTweenValue = 0;
            tweener = DOTween.To(() => { return propertyTweenValue; }, x => { propertyTweenValue = x; }, 1, duration).SetEase(Ease.InOutSine).OnComplete(() =>
            {
                // Cleared so the next call finds no tweener to kill.
                tweener = null;
            });
        }

        /// <summary>
        /// Builds the same lists, then sets every recorded property to its target value at once.
        /// </summary>
        public void ChangeMaterialWithOutAnim(Material targetMaterial, List<string> vectorList, List<string> texScaleOffsetList, List<string> colorList, List<string> floatList)
        {
            if (tweener != null)
            {
                tweener.Kill();
            }

            int colorPropertyCount = colorList.Count;
            m_ColorProperty = new List<string>();
            m_OriginalColors = new List<Color>();
            m_TargetColors = new List<Color>();
            for (int i = 0; i < colorPropertyCount; ++i)
            {
                string colorProperty = colorList[i];

                // 确保targetMaterial和sharedMaterial都包含这个属性之后再执行下一步
                if (!targetMaterial.HasProperty(colorProperty) || !sharedMaterial.HasProperty(colorProperty)) continue;

                m_ColorProperty.Add(colorProperty);
                m_TargetColors.Add(targetMaterial.GetColor(colorProperty));
                m_OriginalColors.Add(sharedMaterial.GetColor(colorProperty));
                targetMaterial.SetColor(colorProperty, sharedMaterial.GetColor(colorProperty));
            }
            int floatPropertyCount = floatList.Count;
            m_FloatProperty = new List<string>();
            m_OriginalFloats = new List<float>();
            m_TargetFloats = new List<float>();
            for (int i = 0; i < floatPropertyCount; ++i)
            {
                string floatProperty = floatList[i];
                // 确保targetMaterial和sharedMaterial都包含这个属性之后再执行下一步
                if (!targetMaterial.HasProperty(floatProperty) || !sharedMaterial.HasProperty(floatProperty)) continue;

                m_FloatProperty.Add(floatProperty);
                m_TargetFloats.Add(targetMaterial.GetFloat(floatProperty));
                m_OriginalFloats.Add(sharedMaterial.GetFloat(floatProperty));
                targetMaterial.SetFloat(floatProperty, sharedMaterial.GetFloat(floatProperty));
            }
            int itemsCount = colorItems.Length;
            for (int i = 0; i < itemsCount; ++i)
            {
                ColorItem colorItem = colorItems[i];
                colorItem.CopyMaterial(targetMaterial);
            }
            propertyTweenValue = 1;
        }
    }
}
