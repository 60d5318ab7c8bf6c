/*
 * Tests in-level world behaviour: bus-stop passengers and their walking, object pools, doors, the
 * colour-cycling door, counted goods, animals, riding the car and the minimap. Objects are usually
 * built inactive, configured, then activated, and collisions are simulated by sending
 * OnTriggerEnter or OnTriggerExit with a collider. Results are read from object state and
 * positions, from MasterAudio.playing, from NotificationCenter observers and from the level UI
 * that LevelUI creates.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class WorldTests : GameTest
{
    /// <summary>
    /// Passengers stay inactive so they serve as the prefab entries in PeopleLoader's adult and
    /// child lists. Each has an Animator and snaps to the Ground layer.
    /// </summary>
    static DancePeople Passenger(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.AddComponent<Animator>();
        go.AddComponent<DancePeople>().groundLayer = LayerMask.GetMask("Ground");
        return go.GetComponent<DancePeople>();
    }

    static Transform Spot(string name, Vector3 position)
    {
        Transform spot = Make<Transform>(name);
        spot.position = position;
        return spot;
    }

    [Fact]
    public void BusStopLetsPassengersOffAndOnThenCompletes()
    {
        Enter("ingame");
        Box("Ground", new Vector3(0, -0.5f, 0), new Vector3(100, 1, 100));
        Box("Step", new Vector3(4, 0, 0), new Vector3(2, 1, 2));
        PeopleLoader loader = Make<PeopleLoader>();
        loader.adultList.AddRange(new[] { Passenger("Adult1"), Passenger("Adult2") });
        loader.childList.Add(Passenger("Child"));
        PeoplePositions positions = Make<PeoplePositions>();
        positions.emptyGetOffPosition.AddRange(new[] { Spot("Off1", new Vector3(-3, 0, 0)), Spot("Off2", new Vector3(4, 0, 0)) });
        positions.emptyGetInPosition.Add(Spot("In", new Vector3(0, 0, 3)));
        BusMissionNode node = Make<BusMissionNode>("Stop", Make<Transform>("Mission"));
        node.nodeName = "Stop";
        node.parkArea = Make<ParkArea>("Area");
        BusParkMission stop = Make<BusParkMission>("BusStop");
        stop.parkArea = node.parkArea;
        stop.positions = positions;
        stop.door = Make<Transform>("Door");
        node.parkMissionn = stop;
        Host.Frame();
        Assert.False(node.parkArea.gameObject.activeSelf);
        node.parkArea.SendMessage("OnTriggerEnter", Make<BoxCollider>("ParkCube"));
        Host.Run(1f);
        Assert.Empty(Object.FindObjectsOfType<DancePeople>());

        node.MissionStart();
        Assert.True(node.parkArea.gameObject.activeSelf);
        node.parkArea.SendMessage("OnTriggerEnter", Make<BoxCollider>("ParkCube"));
        Host.Run(1f);
        DancePeople[] people = Object.FindObjectsOfType<DancePeople>();
        Assert.Equal(3, people.Length);
        DancePeople[] walking = people.Where(p => p.walkToTarget).ToArray();
        Assert.InRange(walking.Length, 1, 2);
        Assert.All(walking, p => Assert.Equal("IdleWalk", p.GetComponent<Animator>().state));
        Host.Run(5f);
        DancePeople[] off = Object.FindObjectsOfType<DancePeople>();
        Assert.Equal(2, off.Length);
        // The passenger that got off at x 4 stands on the Step box, whose top is at 0 + 1/2 = 0.5,
        // and is idle there.
        DancePeople onStep = off.Single(p => p.transform.position.x > 0);
        Assert.InRange(onStep.transform.position.y, 0.45f, 0.55f);
        Assert.Equal("idle", onStep.GetComponent<Animator>().state);
        Assert.True(stop == null);
        Assert.Equal("Stop--Done", node.name);
    }

    [Fact]
    public void PassengersSkipWalkAndPoolsHandEachOnce()
    {
        Enter("ingame");
        Box("Ground", new Vector3(0, -0.5f, 0), new Vector3(100, 1, 100));
        DancePeople walker = Passenger("Walker");
        walker.gameObject.SetActive(true);
        Transform end = Spot("End", new Vector3(6, 2, 6));
        end.eulerAngles = new Vector3(0, 45, 0);
        walker.WalkToTarget(new[] { Spot("Mid", new Vector3(3, 0, 0)), end }, false);
        Host.Frame();
        // SkipWalk puts the walker at the last target's spot with that target's 45 degree yaw and
        // ends its action.
        walker.SkipWalk();
        Assert.Equal(new Vector3(6, 1, 6), walker.transform.position);
        Assert.Equal(45f, walker.transform.eulerAngles.y, 3);
        Assert.False(walker.InActionState());
        Transform[] line = new[] { 0, 2, 4, 6, 8 }.Select(x => Spot("P" + x, new Vector3(x, 0, 0))).ToArray();
        // With 0 and 4 as extra arguments, the walker ends at line[4], x 8, with a single walk
        // point left.
        walker.WalkToTarget(line, false, 0, 4);
        Assert.Equal(new Vector3(8, 0, 0), walker.transform.position);
        Assert.Single(walker.walkPoints);
        // Along points 0, 2, 4, 6 and 8, a path of 8 units, CaculateWalkTime returns 16.
        Assert.Equal(16f, walker.CaculateWalkTime(line), 3);
        walker.WalkToTarget(new[] { line[0] }, false, 0.5f);
        Host.Run(10f);
        Assert.False(walker.InActionState());
        Assert.InRange(walker.transform.position.x, -0.3f, 0.3f);

        PeopleLoader loader = Make<PeopleLoader>();
        loader.adultList.AddRange(new[] { Passenger("A"), Passenger("B") });
        // The adult pool hands out a different passenger on each of the first two calls, and the
        // third returns one of those two.
        DancePeople first = loader.GetAdultPrefab(), second = loader.GetAdultPrefab();
        Assert.NotSame(first, second);
        Assert.Contains(loader.GetAdultPrefab(), new[] { first, second });
        PeoplePositions positions = Make<PeoplePositions>();
        positions.emptyGetInPosition.AddRange(new[] { Spot("S1", Vector3.zero), Spot("S2", Vector3.zero) });
        // Each of the two get-in spots is handed out once, after which RandomGetInPosition returns
        // null.
        Assert.NotSame(positions.RandomGetInPosition(), positions.RandomGetInPosition());
        Assert.Null(positions.RandomGetInPosition());
    }

    [Fact]
    public void DoorOpensForItsLayerCapsSpeedAndCloses()
    {
        Enter("ingame");
        UITween open = Tweened("Door");
        DoorTrigger door = Make<DoorTrigger>();
        door.targetLayerName = "Water";
        door.openDoorName = door.closeDoorName = "Door";
        GameObject car = new GameObject("Car") { layer = LayerMask.NameToLayer("Water") };
        Rigidbody body = car.AddComponent<Rigidbody>();
        body.velocity = new Vector3(0, 0, 5);
        BoxCollider wheel = Make<BoxCollider>("Wheel", car.transform), sensor = Make<BoxCollider>("Sensor", car.transform);
        sensor.isTrigger = true;
        door.SendMessage("OnTriggerEnter", sensor);
        door.SendMessage("OnTriggerEnter", Make<BoxCollider>("Stone"));
        Assert.False(open.isShow);
        door.SendMessage("OnTriggerEnter", wheel);
        Assert.True(open.isShow);
        Assert.Equal(new Vector3(0, 0, 2), body.velocity);
        BoxCollider other = Make<BoxCollider>("Other", car.transform);
        door.SendMessage("OnTriggerEnter", other);
        door.SendMessage("OnTriggerExit", wheel);
        Assert.True(open.isShow);
        door.SendMessage("OnTriggerExit", other);
        Assert.False(open.isShow);

        door.openDoorName = door.closeDoorName = "";
        door.openDoorTweens = door.closeDoorTweens = new[] { Tweened("Gate") };
        door.SendMessage("OnTriggerEnter", wheel);
        Assert.True(door.openDoorTweens[0].isShow);
    }

    /// <summary>
    /// Compares only red, green and blue with a total tolerance of 0.15; alpha is ignored.
    /// </summary>
    static bool Near(Color a, Color b) { return Mathf.Abs(a.r - b.r) + Mathf.Abs(a.g - b.g) + Mathf.Abs(a.b - b.b) < 0.15f; }

    [Fact]
    public void ColorDoorLoopsOnItsOwnMaterial()
    {
        Enter("ingame");
        Material shared = new Material();
        ColorDoor door = Make<ColorDoor>();
        door.gameObject.AddComponent<Renderer>().sharedMaterial = shared;
        Host.Frame();
        Renderer renderer = door.GetComponent<Renderer>();
        foreach (Color c in new[] { Color.red, Color.green, Color.yellow, Color.red })
        {
            Host.Run(0.3f);
            Assert.True(Near(c * 0.5f, renderer.sharedMaterial.color), renderer.sharedMaterial.color.ToString());
        }
        Assert.NotSame(shared, renderer.sharedMaterial);
        Assert.Equal(Color.white, shared.color);
    }

    [Fact]
    public void GoodsCountAndLeaveRagdolls()
    {
        Enter("ingame");
        CarParkUICtrl ui = LevelUI();
        GoodTriger truck = Make<GoodTriger>();
        BoxCollider cow = Make<BoxCollider>("Cow");
        cow.tag = "good";
        cow.transform.position = new Vector3(3, 0, 4);
        cow.transform.eulerAngles = new Vector3(0, 30, 0);
        Host.Frame();
        truck.SendMessage("OnTriggerEnter", cow);
        Assert.Equal("1", ui.goodText.text);
        truck.SendMessage("OnTriggerExit", Make<BoxCollider>("Stone"));
        truck.SendMessage("OnTriggerExit", cow);
        Assert.Equal("0", ui.goodText.text);
        Assert.False(cow.gameObject.activeSelf);
        GameObject ragdoll = GameObject.Find("CowRagDoll(Clone)");
        Assert.Equal(new Vector3(3, 0, 4), ragdoll.transform.position);
        Assert.Equal(30f, ragdoll.transform.eulerAngles.y, 3);
    }

    static Animation Animal<T>(string name, bool show) where T : MonoBehaviour
    {
        GameObject go = new GameObject(name);
        Animation animation = go.AddComponent<Animation>();
        go.AddComponent<T>();
        // Reflection sets isshowanimal only on types that have that public field; for others
        // GetField returns null and ?. skips the call.
        typeof(T).GetField("isshowanimal")?.SetValue(go.GetComponent<T>(), show);
        return animation;
    }

    [Fact]
    public void AnimalsIdleWaitForComeEndAndCallOnCompletion()
    {
        Enter("ingame");
        CarParkUICtrl ui = LevelUI();
        Animation cow = Animal<animalContral>("Cow", false), calf = Animal<CowContral>("Calf", false), sheep = Animal<SheepContral>("Sheep", true);
        Host.Run(0.1f);
        Assert.True(cow.isPlaying && calf.isPlaying);
        Host.Run(1.5f);
        Assert.True(cow.isPlaying);
        Assert.False(sheep.isPlaying);

        RecordPosition record = Make<RecordPosition>();
        record.triggerLayer = LayerMask.GetMask("Water");
        record.SendMessage("OnTriggerEnter", Make<BoxCollider>("Stone"));
        Assert.False(ui.gameRule.comeEnd);
        record.SendMessage("OnTriggerEnter", Box("Car", Vector3.zero, Vector3.one, "Water"));
        Assert.True(ui.gameRule.comeEnd);
        Host.Run(1f);
        Assert.True(sheep.isPlaying);
        record.iscomeend = false;
        record.SendMessage("OnTriggerEnter", Box("Car", Vector3.zero, Vector3.one, "Water"));
        Assert.False(ui.gameRule.comeEnd);

        NotificationCenter.DefaultCenter.PostNotification(ui, "MissionComplete");
        Host.Run(0.4f);
        Assert.DoesNotContain("sheep2", MasterAudio.playing);
        Host.Run(0.2f);
        Assert.Contains("sheep2", MasterAudio.playing);
    }

    /// <summary>
    /// Receives notifications through methods named after them, recording each one so the test can
    /// check order and payload.
    /// </summary>
    class Listener : MonoBehaviour
    {
        public List<NotificationCenter.Notification> notes = new List<NotificationCenter.Notification>();
        void RideCar(NotificationCenter.Notification note) { notes.Add(note); }
        void UnRideCar(NotificationCenter.Notification note) { notes.Add(note); }
    }

    [Fact]
    public void RideAndUnrideByKey()
    {
        Enter("ingame");
        GoUpTriger stairs = Make<GoUpTriger>();
        stairs.car = Make<VehicleController>("Car").gameObject;
        Listener listener = Make<Listener>();
        NotificationCenter.DefaultCenter.AddObserver(listener, "RideCar");
        NotificationCenter.DefaultCenter.AddObserver(listener, "UnRideCar");
        Host.Frame();
        Host.Press(KeyCode.V);
        Assert.DoesNotContain("Ride", MasterAudio.playing);
        stairs.SendMessage("OnTriggerEnter", Make<BoxCollider>("Driver"));
        Assert.True(stairs.havePeople);
        Host.Press(KeyCode.V);
        Assert.Contains("Ride", MasterAudio.playing);
        Host.Run(0.9f);
        Assert.Empty(listener.notes);
        Host.Run(0.2f);
        Assert.True(stairs.car.GetComponent<VehicleController>().isCanUse);
        Assert.Same(stairs, listener.notes.Single().data["RideCar"]);
        Assert.Equal("RideCar", listener.notes[0].name);
        Host.Run(1.1f);
        Host.Press(KeyCode.C);
        Host.Run(1.1f);
        Assert.False(stairs.car.GetComponent<VehicleController>().isCanUse);
        Assert.Equal("UnRideCar", listener.notes[1].name);

        stairs.SendMessage("OnTriggerExit", Make<BoxCollider>("Driver"));
        Assert.False(stairs.havePeople);
    }

    /// <summary>
    /// Sets the world position, which the minimap assertions compare against its limit markers.
    /// </summary>
    static T UI<T>(string name, Transform parent, Vector3 position) where T : Component
    {
        T part = Make<T>(name, parent);
        part.transform.position = position;
        return part;
    }

    [Fact]
    public void MiniMapPlacesIconsFollowsThePlayerAndOpens()
    {
        Enter("ingame");
        TimeManager.GetInstance();
        GameObject root = new GameObject("MiniMap");
        root.SetActive(false);
        MiniMap mini = root.AddComponent<MiniMap>();
        root.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 200);
        mini.limits = new[] { UI<Transform>("Top", root.transform, new Vector3(0, 100, 0)), UI<Transform>("Bottom", root.transform, new Vector3(0, -100, 0)),
            UI<Transform>("Left", root.transform, new Vector3(-100, 0, 0)), UI<Transform>("Right", root.transform, new Vector3(100, 0, 0)) };
        mini.center = UI<RectTransform>("Center", root.transform, Vector3.zero);
        mini.map = UI<RectTransform>("Map", mini.center, Vector3.zero);
        mini.drager = Make<ScrollRect>("Drag", root.transform);
        mini.closeButton = Make<Button>("Close", root.transform);
        mini.closeButton.gameObject.SetActive(false);
        mini.closePanel = new GameObject("ClosePanel");
        mini.openButton = new GameObject("Open");
        mini.scale = 2;
        mini.followPlayer = mini.isAngleFollowPlayer = mini.setTimeScale = true;
        root.SetActive(true);
        MiniMapPoint player = UI<MiniMapPoint>("Player", null, new Vector3(10, 0, 20));
        player.type = MiniMapPointType.mainPlayer;
        player.transform.eulerAngles = new Vector3(0, 90, 0);
        MiniMapPoint far = UI<MiniMapPoint>("Far", null, new Vector3(1000, 0, 0));
        far.alwaysShow = true;
        MiniMapPoint gone = UI<MiniMapPoint>("Gone", null, Vector3.zero);
        MiniMapKuai field = UI<MiniMapKuai>("Field", null, new Vector3(5, 0, 6));
        Host.Frame();
        Host.Frame();
        Assert.Equal(new Vector2(20, 40), player.inMiniMapUI.rectTransform.anchoredPosition);
        Assert.Equal(270f, player.inMiniMapUI.transform.localEulerAngles.z, 3);
        Assert.Equal(new Vector2(-20, -40), mini.map.anchoredPosition);
        Assert.Equal(90f, mini.center.localEulerAngles.z, 3);
        // An alwaysShow point far outside the map is kept within the square of limit markers at
        // plus or minus 100. With useRange on, it sits on a 100-unit circle around the centre
        // instead.
        Vector3 clamped = far.inMiniMapUI.transform.position;
        Assert.True(Mathf.Abs(clamped.x) <= 100.01f && Mathf.Abs(clamped.y) <= 100.01f, clamped.ToString());
        mini.useRange = true;
        Host.Frame();
        Assert.InRange(Vector3.Distance(far.inMiniMapUI.transform.position, mini.center.position), 99.9f, 100.01f);
        Assert.Same(field.inMiniMapUI.transform, mini.map.GetChild(0));
        // A MiniMapKuai icon is parented under the map at the scaled position: (5, 6) times 2
        // gives (10, 12).
        Assert.Equal(new Vector3(10, 12, 0), field.inMiniMapUI.transform.localPosition);
        Image goneIcon = gone.inMiniMapUI;
        // Destroying a tracked object also destroys its icon and leaves two entries in
        // mini.points.
        Object.Destroy(gone.gameObject);
        Host.Frame();
        Assert.True(goneIcon == null);
        Assert.Equal(2, mini.points.Count);

        // Opening freezes time, shows the close panel, enables dragging and grows the root to the
        // screen size. The close button appears only after 0.25 s to 0.55 s. OnClose restores
        // time, the 200 by 200 size and the open button.
        mini.OnPointerDown(new PointerEventData());
        Host.Run(0.25f);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(mini.closePanel.activeSelf);
        Assert.True(mini.drager.enabled);
        Assert.False(mini.closeButton.gameObject.activeSelf);
        Host.Run(0.3f);
        Assert.True(mini.closeButton.gameObject.activeSelf);
        Assert.Equal(new Vector2(Screen.width, Screen.height), root.GetComponent<RectTransform>().sizeDelta);
        mini.OnClose();
        Host.Run(0.6f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new Vector2(200, 200), root.GetComponent<RectTransform>().sizeDelta);
        Assert.True(mini.openButton.activeSelf);
    }
}
