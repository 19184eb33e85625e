/*
 * Builds the how-to-play screen with two separate pagers. HowToPlay gets three page images, of
 * which only page1 starts shown, plus a hidden Left and a shown Right button. PageHandler gets
 * four text pages driven by Next and Previous.
 */
using UnityEngine;

/// <summary>Scene 3, how to play, as ../shared/scenes.md lays it out.</summary>
static class HowToPlayScene
{
    public static void Create()
    {
        Build.Camera("Main Camera");
        Transform canvas = Build.Canvas().transform;

        var pages = Build.Make("HowToPlay").With<HowToPlay>();
        pages.page1 = Build.Image("page1", canvas);
        pages.page2 = Build.Image("page2", canvas, active: false);
        pages.page3 = Build.Image("page3", canvas, active: false);
        pages.left = Build.Button("Left", canvas, pages.OnLeft, active: false);
        pages.right = Build.Button("Right", canvas, pages.OnRight);
        Build.Button("Back", canvas, pages.BackToMenu);

        var handler = Build.Make("PageHandler").With<PageHandler>();
        handler.Page1 = Build.Ui("Page1", canvas);
        handler.Page2 = Build.Ui("Page2", canvas);
        handler.Page3 = Build.Ui("Page3", canvas);
        handler.Page4 = Build.Ui("Page4", canvas);
        foreach (GameObject page in new[] { handler.Page1, handler.Page2, handler.Page3, handler.Page4 })
            page.With<UnityEngine.UI.Text>().text = page.name;
        Build.Button("Next", canvas, handler.pressRight);
        Build.Button("Previous", canvas, handler.pressLeft);
    }
}
