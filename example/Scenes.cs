// The scenes of the build order, built in code as the editor would hold them: plain objects named
// after the fields that point at them, in their starting state.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "MainMenu":
                var menu = Add<mainmenu>("mainmenu");
                menu.settingsDia = Obj("settingsDia", false);
                menu.musicoff = Obj("musicoff");
                menu.musicon = Obj("musicon");
                menu.ExitMenu = Obj("ExitMenu", false);
                menu.HyzapPaneloff = Obj("HyzapPaneloff");
                Add<staticVar>("staticVar");
                break;
        }
    }

    static GameObject Obj(string name, bool active = true, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.SetActive(active);
        if (parent != null) o.transform.parent = parent.transform;
        return o;
    }

    static GameObject[] Objs(string name, int count, int active, GameObject parent = null) =>
        Enumerable.Range(0, count).Select(i => Obj(name + "[" + i + "]", i < active, parent)).ToArray();

    static T Add<T>(string name) where T : Component, new() => Obj(name).AddComponent<T>();
}
