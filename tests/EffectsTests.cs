/*
 * Builds bare game objects that each carry one effect component, then checks their effects over
 * simulated time. The texture and material flippers must cycle their lists; the rotation, colour
 * fade, random pick and title scripts must each act. Bare is the shared step: it names the object,
 * can give it a renderer with one material of the same name, and returns the added component.
 */
using UnityEngine;
using Xunit;

public class EffectsTests
{
	static T Bare<T>(string name, bool withRenderer = false) where T : Component
	{
		GameObject bare = new GameObject(name);
		if (withRenderer)
			bare.AddComponent<Renderer>().sharedMaterials = new[] { new Material { name = name } };
		return bare.AddComponent<T>();
	}

	[Fact]
	public void TextureAndMaterialFlippersStepThroughTheirLists()
	{
		Play.Launch();
		Texture2D[] textures = { new Texture2D(1, 1), new Texture2D(1, 1) };
		Material[] materials = { new Material { name = "First" }, new Material { name = "Second" } };
		TextureSwitcher switcher = Bare<TextureSwitcher>("Switcher", true);
		switcher.texturesToShow = textures;
		IndicatorBehaviour indicator = Bare<IndicatorBehaviour>("Indicator", true);
		indicator.texturesToShow = textures;
		GUI_IndicatorBehaviour guiIndicator = Bare<GUI_IndicatorBehaviour>("GuiIndicator");
		guiIndicator.texturesToShow = textures;
		MaterialChange materialChange = Bare<MaterialChange>("MaterialChange", true);
		materialChange.materialsToShow = materials;
		// With a 0.5 s interval, every flipper shows its first entry at 0.1 s and its second at
		// 0.6 s. At 1.1 s the switcher has wrapped back to the first.
		switcher.changeInterval = indicator.changeInterval = guiIndicator.changeInterval = materialChange.changeInterval = 0.5f;
		switcher.startChanging = indicator.startChanging = guiIndicator.startChanging = materialChange.startChanging = true;

		Host.Wait(0.1f);
		Assert.Same(textures[0], switcher.renderer.material.mainTexture);
		Assert.Same(textures[0], indicator.renderer.material.mainTexture);
		Assert.Same(textures[0], guiIndicator.indicatorTex.normal.background);
		Assert.Same(materials[0], materialChange.renderer.material);
		GuiCall box = Play.Drawn("indicatorTex");
		// The GUI indicator draws its current texture as a 64 by 64 box at (100, 100).
		Assert.Equal(new Rect(100, 100, 64, 64), box.Rect);
		Host.Wait(0.5f);
		Assert.Same(textures[1], switcher.renderer.material.mainTexture);
		Assert.Same(textures[1], indicator.renderer.material.mainTexture);
		Assert.Same(textures[1], guiIndicator.indicatorTex.normal.background);
		Assert.Same(materials[1], materialChange.renderer.material);
		Host.Wait(0.5f);
		Assert.Same(textures[0], switcher.renderer.material.mainTexture);
	}

	[Fact]
	public void MotionColourPickingAndTitleEffects()
	{
		Play.Launch();
		Rotate spinner = Bare<Rotate>("Spinner");
		spinner.rotateAmount = new Vector3(0, 90, 0);
		ReduceShrapnelColor shrapnel = Bare<ReduceShrapnelColor>("Shrapnel", true);
		PickRandomGameobject picker = Bare<PickRandomGameobject>("Picker");
		// Four inactive choices: exactly one must be switched on. The single picker's only choice
		// must always be the one picked.
		picker.objects = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			picker.objects[i] = new GameObject("Choice" + i);
			picker.objects[i].SetActive(false);
		}
		PickRandomGameobject single = Bare<PickRandomGameobject>("SinglePicker");
		single.objects = new[] { new GameObject("OnlyChoice") };
		single.objects[0].SetActive(false);
		// Kept from sharedMaterials before any frame runs, so the check after the wait can show
		// the fade reached the renderer's material and not this one.
		Material original = shrapnel.renderer.sharedMaterials[0];
		// SetResolution and EnemyScript only have to run alongside the others; the error check at
		// the end covers them.
		Bare<SetResolution>("SetResolution");
		Bare<EnemyScript>("Enemy");
		Host.Wait(1f);
		// rotateAmount turns 90 degrees per second about y, so one second gives 90.
		Assert.Equal(90f, spinner.transform.eulerAngles.y, 0);
		// After one second the shrapnel's red channel has faded from 1 to just below zero, between
		// -0.06 and -0.04.
		Assert.InRange(shrapnel.renderer.material.color.r, -0.06f, -0.04f);
		Assert.Equal(1f, original.color.r);
		Assert.Single(picker.objects, choice => choice.activeSelf);
		Assert.True(single.objects[0].activeSelf);

		TitleText title = Play.Script<TitleText>("Title");
		// The title starts as titleLanlalix at (0, 35, 55). It switches to titleGalactic one frame
		// after version1 is cleared.
		Assert.Equal(title.titleLanlalix, title.GetComponent<TextMesh>().text);
		Assert.Equal(new Vector3(0, 35, 55), title.transform.position);
		Play.Manager.version1 = false;
		Host.Frame(Host.FrameLength);
		Assert.Equal(title.titleGalactic, title.GetComponent<TextMesh>().text);
		Assert.Empty(Host.Errors);
	}
}
