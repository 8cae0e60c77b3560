/*
 * Static fields that hold one skill's name, effect, duration and cooldown.
 */
using UnityEngine;

public class SkillData { 
    public static string name;
    public static float Effect;
    public static float Duration;
    public static float CD;
}
