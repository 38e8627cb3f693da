/*
 * Spawns at most one ambient particle effect per Create call. The effect is picked at random among
 * those the current section allows at the given hour, then parented to the main camera so it
 * follows the view. Stop finds that object by its fixed name and destroys it. The enum values
 * double as indexes into WeatherObjectName, which names the prefab loaded from the weather
 * particle path.
 */
using UnityEngine;

public static class Weather {
    public enum WeatherType
    {
        None = 0,
        SmallFog = 1,
        BigFog = 2,
        SmallRain = 3,
        BigRain = 4,
        SmallSnow = 5,
        BigSnow = 6,
        Sakura = 7,
        Sakura1 = 8,
        Bamboo = 9,
        Leaf = 10,
        Leaf1 = 11,
        Leaf2 = 12,
        Leaf3 = 13
    }
    /// <summary>
    /// Must equal the number of WeatherType members. Random.Range with int arguments excludes the
    /// upper bound, so 14 yields values 0 to 13.
    /// </summary>
    private static int WeatherTypeCount = 14;

    /// <summary>
    /// Indexed by (int)WeatherType, so the entries must follow the enum's order. The empty entry
    /// for None is never loaded, because Create skips None.
    /// </summary>
    private static string[] WeatherObjectName ={
                                                    string.Empty,
                                                    "SmallFog",
                                                    "BigFog",
                                                    "SmallRain",
                                                    "BigRain",
                                                    "SmallSnow",
                                                    "BigSnow",
                                                    "Sakura",
                                                    "Sakura1",
                                                    "Bamboo",
                                                    "Leaf",
                                                    "Leaf1",
                                                    "Leaf2",
                                                    "Leaf3"
                                                };
    /// <summary>
    /// Local offset under the camera; z 850 puts the effect that far along the camera's forward
    /// axis.
    /// </summary>
    private static Vector3 WeatherObjectLocalPos = new Vector3(0f, 0f, 850f);
    /// <summary>
    /// Draws a type and redraws whenever the section disallows it. None reaches the final else and
    /// is accepted unconditionally, so every draw has at least a 1 in 14 chance to end the loop
    /// even if the section allows nothing. None then creates no effect.
    /// </summary>
    public static void Create(SectionData sd, int hour)
    {
        WeatherType wt = (WeatherType)Random.Range(0, WeatherTypeCount);
        while (true)
        {
            if (wt == WeatherType.SmallFog || wt == WeatherType.BigFog)
            {
                // Fog needs the section flag and an hour outside 9 to 15: hour 8 or 16 qualifies,
                // hour 12 does not.
                if (sd.m_possibleFog && (hour < 9 || hour > 15))
                {
                    break;
                }
            }
            else if (wt == WeatherType.SmallRain || wt == WeatherType.BigRain)
            {
                if (sd.m_possibleRain)
                {
                    break;
                }
            }
            else if (wt == WeatherType.SmallSnow || wt == WeatherType.BigSnow)
            {
                if (sd.m_possibleSnow)
                {
                    break;
                }
            }
            else if (wt == WeatherType.Sakura || wt == WeatherType.Sakura1)
            {
                if (sd.m_possibleSakura)
                {
                    break;
                }
            }
            else if (wt == WeatherType.Bamboo)
            {
                if (sd.m_possibleBamboo)
                {
                    break;
                }
            }
            else if (wt == WeatherType.Leaf || wt == WeatherType.Leaf1 || wt == WeatherType.Leaf2 || wt == WeatherType.Leaf3)
            {
                if (sd.m_possibleLeaf)
                {
                    break;
                }
            }
            else
            {
                break;
            }
            wt = (WeatherType)Random.Range(0, WeatherTypeCount);
        }
        // Create leaves any earlier weather object in place; Stop is what removes it.
        if (wt != WeatherType.None)
        {
            GameObject weatherObject = GameObject.Instantiate(Resources.Load(ResourcePath.WeatherParticlePath + WeatherObjectName[(int)wt])) as GameObject;
            weatherObject.name = "weather";
            weatherObject.transform.parent = Camera.main.transform;
            weatherObject.transform.localPosition = WeatherObjectLocalPos;
        }
    }

    public static void Stop()
    {
        // GameObject.Find returns a single active object with this name, so each call removes one
        // weather effect.
        GameObject weatherObject = GameObject.Find("weather");
        if (weatherObject != null)
        {
            GameObject.Destroy(weatherObject);
        }
    }
}
