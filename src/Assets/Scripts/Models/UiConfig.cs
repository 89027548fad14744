/*
 * Parses config text through the shared ConfigFileReader and walks each resulting key through a
 * switch on ShowReg and ShowPayBtn.
 */
using UnityEngine;

namespace Assets.Scripts.Models
{
    internal class UiConfig : Singleton<UiConfig>
    {
        public UiConfig()
        {
        }

        public void Init(string config)
        {
            var map = Singleton<ConfigFileReader>.Instance.Read(config);

            foreach (var pair in map)
            {
                switch (pair.Key)
                {
                    case "ShowReg": break;
                    case "ShowPayBtn": break;
                }
            }

        }
    }

}
