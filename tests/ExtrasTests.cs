using System.IO;
using System.Reflection;
using RenvaTra.Audio;
using UnityEngine;
using Xunit;

public class ExtrasTests
{
	static T Field<T>(object pObject, string pName)
	{
		return (T)pObject.GetType().GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(pObject);
	}

	[Fact]
	public void MusicPlaysTheIntroThenLoopsTheAmbientAndClicksSoundOnTheEffectsChannel()
	{
		Game.Boot();
		Game.WaitFor<ApplicationHomeState>();
		object music = typeof(MusicHandler).GetField("_musicWrapper", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		AudioSource main = Field<AudioSource>(music, "_source"), second = Field<AudioSource>(music, "_secondarySource");
		Assert.True(main.isPlaying && second.isPlaying);
		Assert.InRange(main.timeSamples, 1, 660380);
		Assert.Equal(0.5f, main.volume);
		Assert.Equal(0f, second.volume);

		AudioClip click = ((AudioSetting)Resources.Load("Audio/Click")).Clips[0];
		Game.Click(Game.View<HomeView>(), "*/Button Play");
		AudioSource effect = Audio.Effects.GetAudioSourceByClip(click);
		Assert.True(effect.isPlaying);
		Host.Frame();
		Assert.InRange(main.volume, 0.31f, 0.49f);
		Game.WaitFor<ApplicationSelectTeamState>();
		Assert.True(Host.RunUntil(() => Audio.Effects.GetAudioSourceByClip(click) == null, 1));
		Assert.Null(effect.clip);
		Assert.True(Host.RunUntil(() => main.volume == 0.3f, 1));
		Game.Click(Game.View<SelectTeamView>(), "*/Button Home");
		Assert.Same(effect, Audio.Effects.GetAudioSourceByClip(click));

		Host.SetScene("Empty", () => { });
		Host.LoadScene("Empty");
		// After a scene change the intro [0, 660380] runs on into the ambient loop [660380, 2313027]; one frame (1470 samples) may pass its end.
		int loops = 0, last = main.timeSamples;
		Assert.True(Host.RunUntil(() =>
		{
			int now = main.timeSamples;
			Assert.InRange(now, now < last ? 660380 : last, (now < last ? 660380 : 2313027) + 1470);
			loops += now < last ? 1 : 0;
			last = now;
			return loops == 2;
		}, 100));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void FacebookBrandWritesItsIdAndNameIntoManifestAndPlist()
	{
		Host.Reset();
		string data = Directory.CreateTempSubdirectory("brand").FullName;
		Host.SetDataFolder(data);
		string manifest = data + "/Plugins/Android/AndroidManifest.xml", plist = data + "/Editor/Prime31/plistAdditions.plist";
		Directory.CreateDirectory(Path.GetDirectoryName(manifest));
		Directory.CreateDirectory(Path.GetDirectoryName(plist));
		File.WriteAllText(manifest, "<application>\n\t<meta-data android:name=\"com.facebook.sdk.ApplicationId\" android:value=\"\\ 111\"/>\n</application>\n");
		File.WriteAllText(plist, "<plist version=\"1.0\">\n<dict>\n\t<key>CFBundleURLTypes</key>\n\t<array>\n\t\t<dict>\n\t\t\t<key>CFBundleURLSchemes</key>\n" +
			"\t\t\t<array>\n\t\t\t\t<string>fb111</string>\n\t\t\t</array>\n\t\t</dict>\n\t</array>\n\t<key>FacebookAppID</key>\n\t<string>111</string>\n" +
			"\t<key>FacebookDisplayName</key>\n\t<string>Old</string>\n</dict>\n</plist>\n");

		new FacebookBrandingModule { FacebookId = "2024", FacebookDisplayName = "Football Puzzle" }.ApplyBrand();
		Assert.Contains("android:value=\"\\ 2024\"/>", File.ReadAllText(manifest));
		string text = File.ReadAllText(plist);
		Assert.Contains("<string>fb2024</string>", text);
		Assert.Contains("<key>FacebookAppID</key>\n\t<string>2024</string>", text);
		Assert.Contains("<key>FacebookDisplayName</key>\n\t<string>Football Puzzle</string>", text);
		Assert.DoesNotContain("111", text);
		Assert.Equal("1.0", BuildData.Instance.bundleVersion);
		Assert.Equal("RENMEREX", BuildData.Instance.brandType);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AdBoardsScrollAndTriggersPointTheObserver()
	{
		Host.Reset();
		var board = new GameObject("Board", typeof(Renderer));
		board.AddComponent<AnimatedUVs>().uvAnimationRate = new Vector2(0, -0.168f);
		Material material = board.GetComponent<Renderer>().materials[0];
		System.Func<float> offset = () => material.GetTextureOffset("_MainTex").y;
		Host.Frames(60);
		Assert.InRange(offset(), -0.09f, -0.084f);
		Assert.True(Host.RunUntil(() => offset() < -0.58f, 15));
		Assert.True(Host.RunUntil(() => offset() > -0.01f, 2));

		var poi = new GameObject("Goal View").AddComponent<PointOfInterest>();
		var zone = new GameObject("Zone", typeof(BoxCollider));
		zone.GetComponent<BoxCollider>().isTrigger = true;
		var trigger = zone.AddComponent<PointOfInterestTrigger>();
		trigger.pointOfInterest = poi;
		trigger.triggeredByName = "Ball";
		var ball = new GameObject("Ball", typeof(BoxCollider)).transform;
		var player = new GameObject("Player", typeof(BoxCollider)).transform;
		ball.position = player.position = new Vector3(5, 0, 0);
		Host.Frame();
		player.position = Vector3.zero;
		Host.Frame();
		Assert.DoesNotContain(poi, Observer.main.observed);
		ball.position = Vector3.zero;
		Host.Frame();
		Assert.Contains(poi, Observer.main.observed);
		player.position = new Vector3(5, 0, 0);
		Host.Frame();
		Assert.Contains(poi, Observer.main.observed);
		ball.position = new Vector3(5, 0, 0);
		Host.Frame();
		Assert.DoesNotContain(poi, Observer.main.observed);
		Assert.Empty(Host.errors);
	}
}
