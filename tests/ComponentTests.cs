/*
 * Tests single UI components built by hand on bare GameObjects: a pack button's label, its lock
 * display and click handler, an item's choice of icon, and the vertex colours of a gradient
 * effect. Each painted vertex is checked as its red, green and alpha bytes.
 */
using System;
using System.Collections.Generic;
using Opencoding;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentTests
{
	[Fact]
	public void PackButtonShowsItsPackAndKeepsOneHandler()
	{
		GameObject o = new GameObject();
		o.AddComponent<Button>();
		PackButton pack = o.AddComponent<PackButton>();
		pack.title = Scenes.make(o).AddComponent<Text>();
		pack.locked = new[] { Scenes.make(o) };
		pack.free = new[] { Scenes.make(o) };
		int clicks = 0, clicked = -1;
		pack.setButton(0, false, i => { clicks++; clicked = i; });
		// Index 0 shows as a two-digit label counted from 1.
		Assert.Equal("PACK 01", pack.title.text);
		Assert.True(pack.locked[0].activeSelf && !pack.free[0].activeSelf);

		// Binding again replaces the handler, so one click counts once and passes the new index,
		// 1.
		pack.setButton(1, true, i => { clicks++; clicked = i; });
		o.GetComponent<Button>().onClick.Invoke();
		Assert.Equal((1, 1), (clicks, clicked));
		Assert.True(pack.free[0].activeSelf && !pack.locked[0].activeSelf);
	}

	[Fact]
	public void ItemPackShowsOnlyTheChosenImage()
	{
		ItemPack item = new GameObject().AddComponent<ItemPack>();
		item.icon = item.gameObject.AddComponent<ImageArray>();
		item.icon.images = new[] { Scenes.make(null), Scenes.make(null), Scenes.make(null) };
		item.setButton(1);
		Assert.Equal(new[] { false, true, false }, Array.ConvertAll(item.icon.images, i => i.activeSelf));
	}

	// The UI hands the element's vertices to the effect as it rebuilds the mesh.
	static List<(int, int, int)> paint(XGradient gradient)
	{
		List<UIVertex> list = new List<UIVertex>();
		// Bottom, top and three quarters of the way up: (10 + 20) / 40 = 0.75.
		foreach (float y in new[] { -20f, 20f, 10f })
		{
			list.Add(new UIVertex { position = new Vector3(0, y, 0) });
		}
		VertexHelper vh = new VertexHelper();
		vh.AddUIVertexTriangleStream(list);
		gradient.ModifyMesh(vh);
		vh.GetUIVertexStream(list);
		return list.ConvertAll(v => ((int)v.color.r, (int)v.color.g, (int)v.color.a));
	}

	[Fact]
	public void GradientBlendsFromBottomToTop()
	{
		GameObject o = new GameObject();
		XGradient gradient = o.AddComponent<XGradient>();
		// Black at the bottom and white at the top; at 0.75, 255 × 0.75 = 191.25 gives 191. Alpha
		// stays 255.
		Assert.Equal(new[] { (0, 0, 255), (255, 255, 255), (191, 191, 255) }, paint(gradient));

		o.AddComponent<XTweenColor>().value = new Color(0, 1, 0);
		o.AddComponent<XTweenAlpha>().value = 0.5f;
		// Green takes the place of white at the top, and every alpha drops to 128.
		Assert.Equal(new[] { (0, 0, 128), (0, 255, 128), (0, 191, 128) }, paint(gradient));

		gradient.enabled = false;
		// Once disabled, the vertices come back with their unset, all-zero colour.
		Assert.Equal(new[] { (0, 0, 0), (0, 0, 0), (0, 0, 0) }, paint(gradient));
	}
}
