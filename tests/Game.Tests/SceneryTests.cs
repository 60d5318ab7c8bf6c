/*
 * Checks the scenery builders: the road generator that joins random tiles into a route,
 * scene-dependent skins and materials, random in-hand props, and placement of barrier cars and
 * objects on ground colliders. Templates live under inactive parents, so they stay dormant until a
 * builder copies them. Components are often added while their object is inactive, so their
 * start-up sees the fields set beforehand. The selected scene comes from the user data's nowScene,
 * which SceneChanger and the skin components read when the scene starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests : GameTest
{
    [Fact]
    public void RoadMapLaysJoinedRandomTilesAndRebuildsThem()
    {
        Enter("ingame");
        Transform prefabs = Make<Transform>("Prefabs");
        prefabs.gameObject.SetActive(false);
        RoadMapCreator creator = Make<RoadMapCreator>();
        // autoCreat is off, so the world is built only by the explicit CrearWorld message.
        creator.autoCreat = false;
        Map straight = Make<Map>("Straight", prefabs), turn = Make<Map>("Turn", prefabs);
        straight.easy = turn.medium = turn.is90 = true;
        creator.maps = new[] { straight.gameObject, turn.gameObject };
        creator.startMap = Make<Map>("Start", prefabs).gameObject;
        creator.endMap = Make<Map>("End", prefabs).gameObject;
        // 3 easy tiles plus 2 medium tiles make 5. Only Turn is medium, so exactly two Turns are
        // chosen.
        creator.easyCount = 3;
        creator.mediumCount = 2;
        Host.Frame();
        creator.SendMessage("CrearWorld");
        Assert.Equal(5, creator.mapsName.Count);
        Assert.Equal(2, creator.mapsName.Count(n => n == "Turn"));
        Assert.Equal(65f, creator.BestTime);
        // Tiles are 130 units apart. The first step goes along +z, and each tile except the last
        // gives the next direction through outMapVec.
        Vector2 exit = new Vector2(0, 1);
        for (int i = 1; i < creator.loadmap.Count; i++)
        {
            Vector3 last = creator.loadmap[i - 1].transform.position;
            Assert.Equal(last + new Vector3(exit.x, 0, exit.y) * 130, creator.loadmap[i].transform.position);
            if (i < creator.loadmap.Count - 1) exit = creator.loadmap[i].outMapVec;
        }
        // The end tile's yaw comes from the last exit direction: +x gives 270, -x gives 90, +z
        // gives 180, and anything else gives 0.
        float endAngle = exit.x == 1 ? 270 : exit.x == -1 ? 90 : exit.y == 1 ? 180 : 0;
        Assert.Equal(endAngle, creator.loadmap.Last().transform.eulerAngles.y, 3);

        // Building twice still leaves 7 maps (5 tiles plus the start and end maps), so a rebuild
        // replaces the old tiles. The first five match the saved positions and angles, and the end
        // map matches endMapPosition.
        creator.CreatLevel();
        creator.CreatLevel();
        Map[] built = creator.GetComponentsInChildren<Map>();
        Assert.Equal(7, built.Length);
        Assert.Equal(creator.mapsPosition, built.Take(5).Select(m => m.transform.position));
        Assert.Equal(creator.mapsAnlge, built.Take(5).Select(m => m.transform.eulerAngles));
        Assert.Equal(creator.endMapPosition, built[6].transform.position);
    }

    /// <summary>
    /// SceneChanger is added while its object is inactive, so the materials are assigned before its
    /// start-up applies the scene's textures and lighting.
    /// </summary>
    static SceneChanger Changer()
    {
        Make<Light>("Directional light");
        GameObject go = new GameObject("SceneChanger");
        go.SetActive(false);
        SceneChanger changer = go.AddComponent<SceneChanger>();
        changer.road = new Material();
        changer.cliff = new Material();
        changer.two = new Material();
        changer.ground = new Material();
        changer.bottom = new Material();
        go.SetActive(true);
        return changer;
    }

    /// <summary>
    /// Builds a tree placeholder under a "Trees" group and returns the group, so the test can check
    /// what replaces the placeholder.
    /// </summary>
    static Transform Placeholder()
    {
        ItemSkin tree = Make<ItemSkin>("Tree", Make<Transform>("Trees"));
        tree.transform.position = new Vector3(1, 2, 3);
        tree.transform.localScale = new Vector3(2, 2, 2);
        return tree.transform.parent;
    }

    [Fact]
    public void SceneSkinFollowsTheMap()
    {
        Main.Sington().GetUserData().nowScene = "scene2";
        Enter("ingame");
        SceneChanger changer = Changer();
        // For scene2 each material gets the texture named after its slot, and the light intensity
        // is set to 0.8.
        Assert.Equal(new[] { "road", "cliff", "two", "ground", "bottom" },
            new[] { changer.road, changer.cliff, changer.two, changer.ground, changer.bottom }.Select(m => m.GetTexture("_MainTex").name));
        Assert.Equal(0.8f, GameObject.Find("Directional light").GetComponent<Light>().intensity);
        Map map = Make<Map>("Tile");
        GameObject[] skins = Enumerable.Range(0, 4).Select(i => new GameObject(i.ToString())).ToArray();
        foreach (GameObject skin in skins) skin.transform.SetParent(map.transform, false);
        Transform trees = Placeholder();
        Host.Frame();
        // scene2 activates only the tile's skin at index 1, and the tree placeholder is kept.
        Assert.Equal(new[] { false, true, false, false }, skins.Select(s => s.activeSelf));
        Assert.NotNull(trees.GetComponentInChildren<ItemSkin>());

        Material source = new Material(), keep = new Material(), a = new Material(), b = new Material(), c = new Material();
        RandomSkin random = Make<RandomSkin>();
        random.sourceMaterial = source;
        random.targetMaterialList.AddRange(new[] { a, b, c });
        Renderer body = Make<Renderer>("Body", random.transform), roof = Make<Renderer>("Roof", random.transform);
        body.sharedMaterials = new[] { source, keep };
        roof.sharedMaterials = new[] { keep, source };
        // Every occurrence of sourceMaterial on the child renderers is replaced by the same random
        // target, whatever slot it is in, while keep is left alone. RandomSkip picks a new target
        // and applies it to every such slot.
        random.GetRendererList();
        RandomObjectInHand hand = Make<RandomObjectInHand>();
        hand.inHandObjects = new[] { new GameObject("Cup"), new GameObject("Bag"), new GameObject("Phone") };
        // With pesent at 100 exactly one prop is shown, and with 0 none are.
        hand.pesent = 100;
        Host.Frame();
        Assert.Contains(body.sharedMaterials[0], random.targetMaterialList);
        Assert.Same(body.sharedMaterials[0], roof.sharedMaterials[1]);
        Assert.Same(keep, body.sharedMaterials[1]);
        for (int i = 0; i < 5; i++)
        {
            random.RandomSkip();
            Assert.Same(random.randomMaterial, roof.sharedMaterials[1]);
        }
        Assert.Single(hand.inHandObjects, o => o.activeSelf);
        hand.pesent = 0;
        hand.ChangeObject();
        Assert.DoesNotContain(hand.inHandObjects, o => o.activeSelf);

        Main.Sington().GetUserData().nowScene = "scene1";
        Enter("Garage");
        Changer();
        trees = Placeholder();
        Host.Frame();
        Transform piece = trees.GetChild(0);
        // In scene1 the placeholder is replaced by a single clone, "Tree0(Clone)", with the same
        // position and scale.
        Assert.Equal("Tree0(Clone)", piece.name);
        Assert.Equal(new Vector3(1, 2, 3), piece.position);
        Assert.Equal(new Vector3(2, 2, 2), piece.localScale);
        Assert.Equal(1, trees.childCount);

        Main.Sington().GetUserData().nowScene = "scene4";
        Enter("Garage");
        Changer();
        trees = Placeholder();
        Host.Frame();
        // In scene4 the placeholder is removed and nothing takes its place.
        Assert.Equal(0, trees.childCount);
    }

    [Fact]
    public void BarrierCarsAndObjectsGoOnTheGround()
    {
        Enter("ingame");
        // The ground's top surface is at y = 0, and the ramp's top is at 0.1 + 0.5 = 0.6.
        Box("Ground", new Vector3(0, -0.5f, 0), new Vector3(100, 1, 100));
        Box("Ramp", new Vector3(5, 0.1f, 0), new Vector3(2, 1, 2));
        Transform prefabs = Make<Transform>("Prefabs");
        prefabs.gameObject.SetActive(false);
        BarrierCarLoader loader = Make<BarrierCarLoader>();
        loader.barrierCarPrefabs.Add(Make<RandomBarrierCar>("Truck", prefabs));
        GameObject point = new GameObject("Point");
        point.SetActive(false);
        // The spawn point is configured while inactive, so its start-up sees the ground mask and
        // its final pose.
        point.AddComponent<BarrierCarRandomCreatorPoint>().groundLayer = LayerMask.GetMask("Ground");
        point.transform.position = new Vector3(0, 0.5f, 0);
        point.transform.eulerAngles = new Vector3(0, 45, 0);
        point.SetActive(true);

        SetGroundPosition[] placed = new[] { new Vector3(5, 1, 0), new Vector3(20, 5, 0) }.Select(p =>
        {
            GameObject go = new GameObject("Placed");
            go.SetActive(false);
            go.transform.position = p;
            SetGroundPosition ground = go.AddComponent<SetGroundPosition>();
            ground.groundLayer = LayerMask.GetMask("Ground");
            ground.setTOGroundStart = true;
            go.SetActive(true);
            return ground;
        }).ToArray();

        GameObject inAwake = new GameObject("InAwake"), inStart = new GameObject("InStart");
        inAwake.SetActive(false);
        new GameObject("Child").transform.SetParent(inAwake.transform, false);
        inAwake.AddComponent<SetGameObjectLayer>();
        inAwake.SetActive(true);
        inStart.SetActive(false);
        // With default settings the layer is applied during Awake, so the child is on layer 8 at
        // once. With initInAwake off, the change waits for the first frame.
        inStart.AddComponent<SetGameObjectLayer>().initInAwake = false;
        inStart.SetActive(true);
        Assert.Equal(8, inAwake.transform.GetChild(0).gameObject.layer);
        Assert.Equal(0, inStart.layer);

        Host.Frame();
        Assert.Equal(8, inStart.layer);
        // The spawn point places one truck under the loader, on the ground below the point (y = 0)
        // and facing the point's 45-degree yaw, and then the point destroys itself.
        RandomBarrierCar car = Object.FindObjectOfType<RandomBarrierCar>();
        Assert.Same(loader.transform, car.transform.parent);
        Assert.Equal(Vector3.zero, car.transform.position);
        Assert.Equal(45f, car.transform.eulerAngles.y, 3);
        Assert.True(point == null);
        // The expected heights are 0.65 for the object above the ramp and 4.05 for the one at x =
        // 20. The second object stays active after placement.
        Assert.Equal(new Vector3(5, 0.65f, 0), placed[0].transform.position);
        Assert.Equal(new Vector3(20, 4.05f, 0), placed[1].transform.position);
        Assert.True(placed[1].gameObject.activeSelf);
    }
}
