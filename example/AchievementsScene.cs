using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Scene 2, the achievements screen, as ../shared/scenes.md lays it out.</summary>
static class AchievementsScene
{
    public static void Create()
    {
        Build.Camera("Main Camera");
        Build.Make("AchievementsData").With<AchievementsData>();
        Transform canvas = Build.Canvas().transform;

        // One pair of images an achievement: the plain one and the earned "_a" one.
        var screen = Build.Make("Achievements").With<Achievements>();
        foreach (FieldInfo field in typeof(Achievements).GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (field.FieldType == typeof(Image)) field.SetValue(screen, Build.Image(field.Name, canvas));
        Build.Make("AchievementManager").With<AchievementManager>();
        Build.Button("Back", canvas, screen.BackToMenu);

        var grid = Build.Make("GridEditor").With<GridEditor>();
        grid.gridThatStoresTheItems = Build.Ui("Grid", canvas);
        grid.itemPrefab = Build.Prefab("Item").With<Text>();
        grid.itemPrefab.text = "Item";
        Build.Button("AddItem", canvas, grid.AddItemToGrid);
    }
}
