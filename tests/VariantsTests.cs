/*
 * Checks the button variants: Variants shows one of its ButtonVariants and hands that object's
 * GameObjectAnimation to its Button, a tap logs button, scene and variant number, and VariantsData
 * saves and loads a variant number per scene type and draws random ones in a range.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ParkingGame.Cameras;
using ParkingGame.Statistics.Variants;
using UnityEngine;
using Xunit;

public class VariantsTests : SceneTest
{
	static Variants Buttons(int count)
	{
		// The object is named PlayButton because the saved slot is read under its name followed by
		// the scene type, "PlayButtonLevel" here.
		Variants variants = new GameObject("PlayButton").AddComponent<Variants>();
		variants.ButtonVariants = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			variants.ButtonVariants[i] = new GameObject("Variant" + i);
			variants.ButtonVariants[i].AddComponent<GameObjectAnimation>();
		}
		return variants;
	}

	static void AssertShown(Variants variants, int shown)
	{
		// Only the shown variant may be active, and the Button on the same object must hold that
		// variant's animation.
		for (int i = 0; i < variants.ButtonVariants.Length; i++)
			Assert.Equal(i == shown, variants.ButtonVariants[i].activeInHierarchy);
		Assert.Same(variants.ButtonVariants[shown].GetComponent<GameObjectAnimation>(), variants.GetComponent<Button>().gameObjectAnimation);
	}

	[Fact]
	public void LoadVariantShowsOnlyTheSavedSlotAndAnIndexPastTheEndTheLast()
	{
		Variants variants = Buttons(3);
		PlayerPrefs.SetInt("PlayButton" + SceneType.Level, 1);
		variants.LoadVariant(SceneType.Level);
		AssertShown(variants, 1);
		// Index 7 with three variants is expected to show the last one, index 2.
		variants.SetVariantEnable(7, SceneType.Level);
		AssertShown(variants, 2);
	}

	[Fact]
	public void PressLogsTheButtonSceneAndVariant()
	{
		Variants variants = Buttons(2);
		variants.SetVariantEnable(1, SceneType.Level);
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		// Debug.Log writes to the console in Types.cs, so redirecting Console.Out captures the
		// press log; finally puts the old writer back even if the tap throws.
		Console.SetOut(log);
		try
		{
			DriftScene.Tap(variants);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Contains("Button Name: PlayButton On Scene: Level Variant number: 1", log.ToString());
		Assert.True(variants.ButtonVariants[1].GetComponent<GameObjectAnimation>().IsPlaying);
	}

	[Fact]
	public void VariantDataComesBackAsSavedPerSceneType()
	{
		VariantsData data = new VariantsData();
		data.SetVariantData(2, "Red", "Colour");
		data.SaveVariant();
		// Variant 2 is saved both without a scene type and for Level, then 3 for Menu; loading
		// each is expected to give back its own value.
		data.SaveVariant(SceneType.Level);
		data.SetVariant(3);
		data.SaveVariant(SceneType.Menu);

		VariantsData loaded = new VariantsData();
		// The loader sets only the experiment name, the last argument of SetVariantData above,
		// before loading.
		loaded.SetExperimentName("Colour");
		loaded.LoadVariant(SceneType.Level);
		Assert.Equal(2, loaded.Variant);
		loaded.LoadVariant(SceneType.Menu);
		Assert.Equal(3, loaded.Variant);
		loaded.LoadVariant();
		Assert.Equal(2, loaded.Variant);
	}

	[Fact]
	public void RandomVariantStaysWithinMinAndMaxMinusOne()
	{
		VariantsData data = new VariantsData();
		HashSet<int> drawn = new HashSet<int>();
		for (int i = 0; i < 200; i++)
		{
			// The draws are expected to be 2, 3 or 4 only; with 200 draws the chance that one of
			// them never appears is about 3 × (2/3)^200, far too small to matter.
			data.RandomVariant(2, 5);
			drawn.Add(data.Variant);
		}
		Assert.Equal(new HashSet<int> { 2, 3, 4 }, drawn);
	}
}
