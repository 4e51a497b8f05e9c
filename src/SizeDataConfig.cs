/*
 * Holds each size's scale and two sprites, one per colour, indexed by SizeOfType. Config loads the
 * asset named SizeDataConfig from Resources on first use and caches it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[CreateAssetMenu]
public class SizeDataConfig : ScriptableObject
{
    private static SizeDataConfig config;
    public static SizeDataConfig Config { get
        {
            if(config==null)
            {
                config = Resources.Load<SizeDataConfig>("SizeDataConfig");
            }
            return config;
        } }

    [System.Serializable]
    public class Sizes
    {
        public float size;
        public Sprite img;
        public Sprite img2;
        
    }

    public List<Sizes> sizeOf;


}
