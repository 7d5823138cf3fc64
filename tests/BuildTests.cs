/*
 * Checks small scene helpers one at a time: the instance pool, the scene and product-id constants,
 * camera switching, crash-texture registration, material rotation matrices, configuration lookup
 * and file statistics. Each test places components on new game objects through EngineTest. Frames
 * is run wherever the behavior only happens during a frame.
 */
using System.Collections.Generic;
using System.IO;
using Constants;
using Ent;
using UnityEngine;
using Xunit;

public class BuildTests : EngineTest {
	[Fact]
	public void InstancePoolKeepsTheFirstOfATypeUntilItGoes() {
		var first = Place<ServerLeaderboards>();
		var second = Place<ServerLeaderboards>();
		// With two instances placed, the pool is expected to hand out the first one, not the
		// latest.
		Assert.Same(first, InstancePool.Get<ServerLeaderboards>());
		Object.Destroy(second.gameObject);
		Assert.Same(first, InstancePool.Get<ServerLeaderboards>());
		first.AddToPool();
		second.AddToPool();
		// Adding both again does not reorder the pool, so the lookup by Type still gives the
		// first.
		Assert.Same(first, InstancePool.Get(typeof(ServerLeaderboards)));
		first.RemoveFromPool();
		// Null is expected here even though second also called AddToPool, because its object was
		// destroyed before that call.
		Assert.Null(InstancePool.Get<ServerLeaderboards>());
	}

	[Fact]
	public void ConstantsCheckTheLoadedSceneAndIds() {
		Loading.LoadScene(Scenes.RACE_WINTER_NIGHT);
		Assert.True(Scenes.IsInGame() && Scenes.IsNightScene() && !Scenes.IsTutorial());
		Loading.LoadScene(Scenes.RACE_TUTORIAL);
		// The tutorial race counts as tutorial but not as in-game, unlike the night race above.
		Assert.True(!Scenes.IsInGame() && Scenes.IsTutorial() && !Scenes.IsInCarShop());
		Assert.True(Android.IsTankage(Android.TANKAGE_COST) && Android.IsVipUpgrade(Android.VIP_UPGRADE));
		// An UPGRADE id with a suffix still counts as an upgrade, while VIP_UPGRADE must not.
		Assert.True(Android.IsUpgrade(Android.UPGRADE + "2") && !Android.IsUpgrade(Android.VIP_UPGRADE));
		Assert.Equal(Path.Combine(Application.persistentDataPath, "user.png"), FBConstants.UserAvatar);
	}

	[Fact]
	public void FinishCameraAndCameraStateButtonSwitchCameras() {
		var enabler = Place<FinishCameraEnabler>();
		enabler.disableCamera = Place<Camera>();
		enabler.enableCamera = Place<Camera>();
		enabler.enableCamera.enabled = false;
		FinishCameraEnabler.Instance.Activate();
		Assert.True(enabler.enableCamera.enabled && !enabler.disableCamera.enabled);

		var switcher = Place<GUI_CameraStateSwitcher>();
		switcher.cameras = new List<Camera> { enabler.disableCamera, enabler.enableCamera };
		var button = Place<CamStateButton>();
		button.switcher = switcher;
		// SendMessage stands in for a UI click. After the first click the second camera of the
		// list is the one on, and the second click turns the first camera back on.
		button.SendMessage("OnClick");
		Assert.False(enabler.disableCamera.enabled);
		Assert.True(enabler.enableCamera.enabled);
		button.SendMessage("OnClick");
		Assert.True(enabler.disableCamera.enabled);
	}

	[Fact]
	public void CrashTextureRegistersWithAGamePlayManagerOnly() {
		var alone = Place<CrashTexture>();
		alone.gameObject.AddComponent<UITexture>();
		Frames(1);
		var manager = Place<GamePlayManager>();
		var texture = Place<UITexture>();
		texture.gameObject.AddComponent<CrashTexture>();
		// Registration happens during a frame, not when the component is added, so the field stays
		// null until Frames runs.
		Assert.Null(manager.glassTexture);
		Frames(1);
		Assert.Same(texture, manager.glassTexture);
	}

	[Fact]
	public void VectorSetTurnsTheRotationMatrixFromEitherSpeed() {
		var material = new Material();
		var local = Place<vectorSet>();
		local.useLocalSpeed = true;
		local.mats.Add(material);
		var car = Place<LocalPlayer>();
		car.motor = car.gameObject.AddComponent<PlayerCarMotor>();
		car.motor.control = car.gameObject.AddComponent<CarControl>();
		car.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 2);
		car.gameObject.AddComponent<CarResources>().bodyMaterial = new Material();
		Place<vectorSet>();
		Frames(1);
		// After one frame, both the listed material and the car body material are expected to move
		// entry [1,1] of the rotation matrix away from its identity value 1, with the car moving
		// at 2 along z.
		Assert.NotEqual(1f, material.GetMatrix("_Rotation")[1, 1], 3);
		Assert.NotEqual(1f, CarResources.instance.bodyMaterial.GetMatrix("_Rotation")[1, 1], 3);
	}

	[Fact]
	public void ConfiguratorFindsOrCreatesTheConfiguration() {
		var configurator = Place<Configurator>();
		var known = new Configuration { bundleID = Android.APP_ID, platformConfigs = new List<PlatformConfiguration>() };
		configurator.configurations.Add(known);
		Assert.Same(known, Configurator.Instance.CurrentConfiguration);
		Assert.Null(configurator.PlatformConfiguration);
		Configuration created = configurator.GetConfiguration("other.bundle");
		// An unknown bundle id gets a configuration created once, and asking again returns that
		// same object.
		Assert.Same(created, configurator.GetConfiguration("other.bundle"));
		Application.platform = RuntimePlatform.Android;
		known.platformConfigs.Add(created.GetPlatformConfig(RuntimePlatform.Android));
		Assert.Equal(RuntimePlatform.Android, configurator.PlatformConfiguration.platform);
		// Application.platform is shared static state, so it is put back for the tests that
		// follow.
		Application.platform = RuntimePlatform.LinuxPlayer;
	}

	[Fact]
	public void EntFileCalcGivesTheStatisticsOfAFile() {
		string file = Path.GetTempFileName();
		var bytes = new byte[256];
		for (int i = 0; i < 256; i++)
			bytes[i] = (byte)i;
		File.WriteAllBytes(file, bytes);
		EntCalc.EntCalcResult result = EntFileCalc.CalculateFile(file);
		// Each byte value 0 to 255 occurs once, so the entropy is log2(256) = 8 bits and the mean
		// is (0 + 255) / 2 = 127.5. The chi-square is 0 because every observed count of 1 equals
		// the expected 256 / 256.
		Assert.Equal(8, result.Entropy, 6);
		Assert.Equal(127.5, result.Mean, 6);
		Assert.Equal(0, result.ChiSquare, 6);
	}
}
