/*
 * Holds one achievement's display data and, when constructed, loads its saved state by name:
 * whether it is earned and whether it is newly accomplished come from UserPrefs, and its
 * description comes from AchievementsData.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Achievement
{
    public string name;
    public string description;
    public Texture2D iconIncomplete;
    public Texture2D iconComplete;
    public int numberAchievement;

    public float targetProgress;


    public bool secret = false;

    private bool isNew;
    [HideInInspector]
    public bool earned;

    public Achievement(string name, int numberAchievement, Texture2D iconIncomplete, Texture2D iconComplete)
    {
        this.name = name;
        this.numberAchievement = numberAchievement;
        this.iconIncomplete = iconIncomplete;
        this.iconComplete = iconComplete;

      
        // All three lookups are keyed on this.name, so the name must be assigned before them.
        isNew = UserPrefs.isAchievemntAccomplishedNew(this.name);
        AchievementsData.description.TryGetValue(this.name ,out description);
        earned = UserPrefs.isAchievemntAccomplished(this.name);



    }





}
