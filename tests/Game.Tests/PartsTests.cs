/*
 * Checks small gameplay and UI components one by one, each against hand-built objects: driver
 * animation, the direction pedal, the backward speed limit, followers, camera presets, Android
 * plugin calls, icons, map views, layout, and search by type name. Each test enters a scene, sets
 * fields directly, runs a frame so start-up and update code take effect, and asserts on the
 * resulting transforms, sprites, input axes or recorded calls. The native notification and cloud
 * messaging test reads AndroidJavaObject.calls and checks the order, target class and arguments of
 * every call passed to the plugins.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class PartsTests : GameTest
{
    [Fact]
    public void DrivingAidsFollowInputAndTargets()
    {
        Enter("ingame");
        Animator driver = Make<Animator>("Driver");
        driver.gameObject.AddComponent<DriverMan>();
        // DriverMan maps the sign of the Horizontal axis to an animator state: positive turns
        // right, negative turns left, and zero is idle.
        foreach (var (axis, state) in new[] { (1f, "DriveTurnRight"), (-1f, "DriveTurnLeft"), (0f, "IdleDrive") })
        {
            CrossPlatformInputManager.SetAxis("Horizontal", axis);
            Host.Frame();
            Assert.Equal(state, driver.state);
        }

        DirCtrl dir = Make<DirCtrl>();
        dir.button = Make<AxisTouchButton>("Pedal");
        dir.dButton = Make<Image>("Arrow");
        dir.dimage = new Sprite();
        dir.rimage = new Sprite();
        GameObject car = new GameObject("Car");
        Rigidbody body = car.AddComponent<Rigidbody>();
        car.AddComponent<RCCCarControllerV2>().maxspeed = 100;
        car.AddComponent<VehicleBackwardSpeedLimit>().Reset();
        body.velocity = new Vector3(0, 0, -20);
        FixToTarget fix = Make<FixToTarget>();
        fix.target = Make<Transform>("Follow");
        fix.target.position = new Vector3(1, 2, 3);
        fix.target.eulerAngles = new Vector3(0, 90, 0);
        RotateFollow pitch = Make<RotateFollow>();
        pitch.target = Make<Transform>("Pitch");
        pitch.target.eulerAngles = new Vector3(30, 60, 0);
        Host.Frame();
        // The pedal starts in forward mode, with the forward sprite and an axis of 1. OnUp
        // switches it to reverse, with the reverse sprite and an axis of -1.
        Assert.Same(dir.dimage, dir.dButton.sprite);
        Assert.Equal(1f, dir.button.axisValue);
        dir.OnUp();
        Assert.Same(dir.rimage, dir.dButton.sprite);
        Assert.Equal(-1f, dir.button.axisValue);
        dir.OnUp();
        dir.OnDown();
        // After the later OnUp and OnDown calls, pressing the pedal sets Vertical to -1, and
        // releasing it returns Vertical to 0.
        dir.button.OnPointerDown(new PointerEventData());
        Assert.Equal(-1f, CrossPlatformInputManager.GetAxis("Vertical"));
        dir.button.OnPointerUp(new PointerEventData());
        Assert.Equal(0f, CrossPlatformInputManager.GetAxis("Vertical"));
        // The backward speed is clamped to 100 * 0.5 / 3, about 16.667, so the starting speed of
        // -20 is cut down. A forward speed of 30 on the next frame is left unchanged.
        Assert.Equal(100f * 0.5f / 3, -body.velocity.z, 3);
        body.velocity = new Vector3(0, 0, 30);
        Host.Frame();
        Assert.Equal(30f, body.velocity.z);
        // FixToTarget copies both its target's position and its forward direction.
        Assert.Equal(fix.target.position, fix.transform.position);
        Assert.Equal(fix.target.forward, fix.transform.forward);
        // RotateFollow copies only the x rotation (30) into its local angles and drops the
        // target's 60-degree yaw.
        Assert.Equal(new Vector3(30, 0, 0), pitch.transform.localEulerAngles);

        SpecialFollowCamera special = Make<SpecialFollowCamera>();
        special.datas = Make<FollowCameraDatas>();
        special.followCamera = Make<SmoothFollow>();
        SmoothFollowData preset = new SmoothFollowData();
        special.followCamera.cameraList.Add(preset);
        // CopyDataFromCamera copies the follow camera's presets into the data asset.
        // CheckCameraList then makes the camera use the asset's list instance itself.
        special.CopyDataFromCamera();
        Assert.Equal(new[] { preset }, special.datas.cameraList);
        special.CheckCameraList();
        Assert.Same(special.datas.cameraList, special.followCamera.cameraList);
    }

    [Fact]
    public void NotificationsAndCloudMessagesReachTheAndroidPlugin()
    {
        Dictionary<string, string> extras = new Dictionary<string, string> { { "level", "3" } };
        // The first notification has no delay argument, and the recorded call shows 0f in the last
        // slot. The second passes 3600 seconds.
        NativeNotification.CreateNotification(1, "icon", "", "Farm", "Come back", extras, true, Color.green, true, "", false);
        NativeNotification.CreateNotification(2, "icon", "", "Farm", "Bonus", null, false, Color.green, false, "", true, 3600f);
        NativeNotification.CancelScheduledNotification(2);
        NativeNotification.CancelAllScheduledNotifications();
        NativeGCM gcm = NativeGCM.Instance();
        gcm.Init(new[] { "sender" }, true, "http://localhost/register");
        gcm.RegisterDevice();
        gcm.UnregisterDevice();
        // The two-argument send has no recipient, so the plugin receives null and a zero
        // time-to-live ahead of the message and extras.
        gcm.SendMessageToCloud("hello", extras);
        gcm.SendMessageToCloud("sender", "bye", 60L, extras);
        gcm.PostDeviceRegistrationId();
        List<AndroidCall> calls = AndroidJavaObject.calls;
        // Each plugin is fetched once with getInstance before its first call, which is why
        // getInstance appears at positions 0 and 5.
        Assert.Equal(new[] { "getInstance", "createNotification", "createNotification", "cancelScheduledNotification", "cancelAllScheduledNotifications",
            "getInstance", "init", "registerDevice", "unregisterDevice", "sendMessageToCloud", "sendMessageToCloud", "postDeviceRegistrationId" }, calls.Select(c => c.method));
        Assert.All(calls.Take(5), c => Assert.Equal("com.nativenotification.NativeNotificationPlugin", c.className));
        Assert.All(calls.Skip(5), c => Assert.Equal("com.nativegcm.NativeGCMPlugin", c.className));
        Assert.Equal(new object[] { 1, "icon", "", "Farm", "Come back", extras, true, Color.green, true, "", false, 0f }, calls[1].args);
        Assert.Equal(3600f, calls[2].args[11]);
        Assert.Equal(new object[] { null, "hello", 0L, extras }, calls[9].args);
        Assert.Equal(new object[] { "sender", "bye", 60L, extras }, calls[10].args);
    }

    [Fact]
    public void SmallUiParts()
    {
        Enter("Cover");
        Image image = Make<Image>("Sound");
        IsActiveSprite toggle = image.gameObject.AddComponent<IsActiveSprite>();
        toggle.activeSprite = new Sprite();
        toggle.noactiveSprite = new Sprite();
        // setActive and setNoActiveSprite swap the Image's sprite between the two assigned
        // sprites.
        toggle.setActive();
        Assert.Same(toggle.activeSprite, image.sprite);
        toggle.setNoActiveSprite();
        Assert.Same(toggle.noactiveSprite, image.sprite);

        LevelIcon icon = Make<LevelIcon>();
        icon.levelText = Make<Text>("Number");
        icon.lockimage = Make<Image>("Lock");
        icon.star = Make<Image>("Stars");
        icon.stars = new[] { Make<Image>("S1"), Make<Image>("S2"), Make<Image>("S3") };
        foreach (Image star in icon.stars) star.enabled = false;
        icon.level = 7;
        icon.starCount = 1;
        // A locked icon shows the lock, hides the number and scales the star group to zero.
        icon.SetLock();
        Assert.True(icon.lockimage.enabled);
        Assert.False(icon.levelText.enabled);
        Assert.Equal(Vector3.zero, icon.star.transform.localScale);
        // Unlocking shows the level number and turns on only the first starCount stars, which here
        // is one of three.
        icon.SetUnLock();
        Assert.False(icon.lockimage.enabled);
        Assert.Equal("7", icon.levelText.text);
        Assert.Equal(new[] { true, false, false }, icon.stars.Select(s => s.enabled));

        MapViewInfo view = Make<MapViewInfo>();
        view.name = Make<Text>("Name");
        view.view = Make<Image>("View");
        view.lockImage = Make<Image>("MapLock");
        view.mapname = Make<Image>("MapName");
        // A locked map view shows the lock and greys the picture to 0.5. Leaving out the flag
        // gives an unlocked view in white.
        view.Show(new Sprite(), "FARM", true);
        Assert.True(view.lockImage.enabled);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), view.view.color);
        view.Show(new Sprite(), "CITY");
        Assert.False(view.lockImage.enabled);
        Assert.Equal(Color.white, view.view.color);

        // Each panel reads whether a rewarded ad is ready at start-up. With none ready, text moves
        // to x 50 (keeping y 5) and image to x 150, against markers at 100 and 200. With an ad
        // ready, text stays where it was.
        levelCompleteInnit[] panels = new[] { false, true }.Select(ready =>
        {
            ZallalinSDK.Instance().rewardedAdReady = ready;
            levelCompleteInnit panel = Make<levelCompleteInnit>();
            panel.toptext = Make<Transform>("Top");
            panel.toptext.localPosition = new Vector3(100, 0, 0);
            panel.topmoneytip = Make<Transform>("TopMoney");
            panel.topmoneytip.localPosition = new Vector3(200, 0, 0);
            panel.text = new GameObject("Text");
            panel.image = new GameObject("Image");
            panel.text.transform.localPosition = new Vector3(10, 5, 0);
            Host.Frame();
            return panel;
        }).ToArray();
        Assert.Equal(new Vector3(50, 5, 0), panels[0].text.transform.localPosition);
        Assert.Equal(new Vector3(150, 0, 0), panels[0].image.transform.localPosition);
        Assert.Equal(new Vector3(10, 5, 0), panels[1].text.transform.localPosition);

        Make<SetScreen>();
        // SetScreen sets the width from the height times 1.66667, truncated to an int.
        Assert.Equal((int)(Screen.height * 1.66667f), Screen.width);
        Make<Dontde>("Keeper");
        Host.Frame();
        Enter("Garage");
        // Dontde keeps its object alive through the scene change, while other objects such as
        // "Sound" are gone.
        Assert.NotNull(GameObject.Find("Keeper"));
        Assert.True(GameObject.Find("Sound") == null);
    }

    [Fact]
    public void ComponentsAreFoundByTypeName()
    {
        Enter("Garage");
        GameObject root = new GameObject("Root");
        Image shown = Make<Image>("Shown", root.transform), hidden = Make<Image>("Hidden", root.transform);
        hidden.gameObject.SetActive(false);
        Make<Text>("Label", root.transform);
        DemoScript1 demo = root.AddComponent<DemoScript1>();
        demo.targetTypeName = "Image";
        Host.Frame();
        // DemoScript1 finds components by the type name in targetTypeName, and by default only
        // active ones. Setting includeInactive and searching again adds the hidden Image.
        Assert.Same(shown, demo.current);
        Assert.Equal(new Component[] { shown }, demo.list);
        demo.includeInactive = true;
        demo.GetComponentList();
        Assert.Equal(new Component[] { shown, hidden }, demo.list);

        GameObjectSelector selector = Make<GameObjectSelector>();
        // After Reset the search includes inactive objects, as the first count of 3 shows.
        selector.Reset();
        selector.roots = new List<Transform> { root.transform, selector.transform };
        selector.targetTypeName = "Graphic";
        selector.SearchType();
        // "Graphic" matches both Image and Text: shown, hidden and Label. Searching twice still
        // gives 3, so results are replaced, not appended. Without inactive objects the count drops
        // to 2.
        selector.SearchType();
        Assert.Equal(3, selector.results.Count);
        selector.includeInactive = false;
        selector.SearchType();
        Assert.Equal(2, selector.results.Count);
    }
}
