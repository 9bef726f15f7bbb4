// Scene 2, Speed Cubes, in its plainest working form: the camera with SpeedCubes, the spawner with
// its four cube prefabs, the counters, the start, game and end panels and their buttons.
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

static class SpeedScene
{
    public static void Build()
    {
        // One camera object carries SpeedCubes, Reklama and an AudioSource, while the spawner's
        // RandomCube and SpeedCubes get references to each other.
        var cam = new GameObject("Main Camera");
        var speed = cam.AddComponent<SpeedCubes>();
        var ad = cam.AddComponent<Reklama>();
        cam.AddComponent<AudioSource>();
        speed.Lvl = 1; speed.MaxXP = 500;
        speed.Skills = new ObscuredInt[4];
        speed.TimerInt = new ObscuredInt[4];
        var spawn = new GameObject("GameObjectSpawn").AddComponent<RandomCube>();
        speed.RR = spawn;
        spawn.CamObj = speed;
        spawn.IntCube = new ObscuredInt[4];

        var canvas = Ui.Panel("Canvas", null).transform;
        speed.TextIO = new[] { Ui.Text("TextIO0", canvas) };
        // PanelCubes is ordered game, start, end, and only the start panel is active at first.
        // FunctionGame 0 sits on it and FunctionGame 1 on the end panel.
        spawn.PanelCubes = new[] { Ui.Panel("GamePanel", canvas, active: false), Ui.Panel("StartPanel", canvas), Ui.Panel("EndPanel", canvas, active: false) };
        Ui.Button(spawn.PanelCubes[1].transform, spawn, "FunctionGame", 0);
        spawn.TextStartGame = Ui.Text("TextStartGame", spawn.PanelCubes[0].transform, "Игра начнется через 3 СЕК.");
        spawn.TextCube = Ui.Texts("TextCube", spawn.PanelCubes[0].transform, 4);
        var end = spawn.PanelCubes[2].transform;
        spawn.TextEnd = Ui.Texts("TextEnd", end, 3);
        Ui.Button(end, spawn, "FunctionGame", 1);
        // speed is passed as both reward and leave, so StartCur and both ButtonsEnd calls go to
        // SpeedCubes.
        Ui.AdAndEndButtons(end, ad, speed, speed);

        var kinds = new[] { "CubeCommon", "CubeSilver", "CubeGold", "CubeBlack" };
        spawn.Cube = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            var cube = new GameObject(kinds[i]);
            var click = cube.AddComponent<ClickCubes>();
            // Exactly one flag is true per prefab, by index: 0 MedCube, 1 SilverCube, 2 GoldCube
            // and 3 BlackCube, matching the order of kinds.
            click.MedCube = i == 0; click.SilverCube = i == 1; click.GoldCube = i == 2; click.BlackCube = i == 3;
            cube.AddComponent<BoxCollider2D>();
            Engine.Prefab(cube);
            spawn.Cube[i] = cube;
        }
    }
}
