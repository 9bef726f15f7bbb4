// Scene 1, Flappy Cube, in its plainest working form: the cube, the camera that follows it, the
// room spawner with its tile (walls above and below a gap, an IO1 pickup in it) and the end panel.
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

static class FlappyScene
{
    public static void Build()
    {
        var go = new GameObject("Cube");
        go.tag = "Player";
        go.transform.localPosition = new Vector3(1, -0.6f, 0);
        go.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        var cube = go.AddComponent<Cube>();
        cube.enabled = false;
        go.AddComponent<Rigidbody2D>().simulated = false;
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<AudioSource>();
        var ad = go.AddComponent<Reklama>();
        cube.Lvl = 1; cube.MaxXP = 500;
        cube.Skills = new ObscuredInt[4];
        cube.TimerInt = new ObscuredInt[4];

        var cam = new GameObject("Main Camera").AddComponent<CameraS>();
        cam.target = go.transform;
        cube.CameraObject = cam;

        var canvas = Ui.Panel("Canvas", null).transform;
        cube.TextPlay = Ui.Text("TextPlay", canvas, "Нажмите, чтобы начать").gameObject;
        cube.TextIO = new Text[5];
        cube.TextIO[0] = Ui.Text("TextIO0", canvas, "0");
        cube.EndPanel = Ui.Panel("EndPanel", canvas, active: false);
        var end = cube.EndPanel.transform;
        for (int i = 1; i < 5; i++) cube.TextIO[i] = Ui.Text("TextIO" + i, end);
        Ui.AdAndEndButtons(end, ad, cube, cam);

        // One tile: a corridor of length 10 ending at the tile's x, a gap of 6 around its y.
        var tile = new GameObject("Tile");
        Wall(tile, "StenaDown", -5);
        Wall(tile, "StenaUp", 5);
        var pickup = new GameObject("IO1");
        pickup.tag = "IO1";
        pickup.transform.SetParent(tile.transform, false);
        pickup.transform.localPosition = new Vector3(-5, 0, 0);
        pickup.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        pickup.AddComponent<BoxCollider2D>().isTrigger = true;
        Engine.Prefab(tile);

        var rooms = new GameObject("RoomGeneration");
        rooms.transform.localPosition = new Vector3(0, 1, 0);
        rooms.AddComponent<RoomGeneration>().tilePrefabs = new[] { tile };
    }

    static void Wall(GameObject tile, string name, float y)
    {
        var wall = new GameObject(name);
        wall.tag = "Stena";
        wall.transform.SetParent(tile.transform, false);
        wall.transform.localPosition = new Vector3(-5, y, 0);
        wall.transform.localScale = new Vector3(10, 4, 1);
        wall.AddComponent<BoxCollider2D>();
    }
}
