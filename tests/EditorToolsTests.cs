/*
 * Exercises inspector tools and Update-driven helpers on hand-built objects, checking exact names,
 * transforms, materials, terrain heights, pixels and animator IK state. Each test resets the host,
 * builds a small hierarchy with Make and sets public fields as the Inspector would. It then calls
 * each tool through Host.ContextMenu or runs frames. The selector conditions share one
 * GameObjectSelector on the root. A Cull Result With Research call starts from a fresh search,
 * while Cull Result narrows the current results, so assertions depend on call order and on the
 * targetTypeName set before them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions.ColorPicker;
using Xunit;

// Editor tools run from the Inspector's context menu (J32–J36).
public class EditorToolsTests
{
	/// <summary>
	/// Creates a GameObject with the given components. SetParent with false makes local values set
	/// afterwards relative to the parent.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, params System.Type[] types)
	{
		var go = new GameObject(name, types);
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	/// <summary>
	/// Compares by the length of the difference, so 1e-3 absorbs rounding from euler and quaternion
	/// round trips. The failure message shows both vectors.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual); }

	/// <summary>
	/// Joins the selector's results by name in result order, so assertions also check the order the
	/// search produces.
	/// </summary>
	static string Names(GameObjectSelector s) { return string.Join(",", s.results.Select(c => c.name)); }

	/// <summary>
	/// Builds a unit cube mesh for bounds and triangle tests. Bits 0, 1 and 2 of i pick x, y and z
	/// as ±0.5, so the 24 vertices cover the 8 corners three times each. The 36 indices give 12
	/// triangles, and the bounds run from -0.5 to 0.5 on every axis; the triangles are not real
	/// faces, which these counts and bounds do not need.
	/// </summary>
	static Mesh Cube()
	{
		var m = new Mesh { name = "Cube" };
		var v = new Vector3[24];
		for (int i = 0; i < 24; i++) v[i] = new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f);
		m.vertices = v;
		m.triangles = Enumerable.Range(0, 36).Select(i => i % 24).ToArray();
		return m;
	}

	[Fact]
	public void J32_ObjectSelector()
	{
		Host.Reset();
		var root = Make("Root");
		var replace = root.AddComponent<MaterialReplace>();
		// GetComponent finds both right after MaterialReplace is added, so adding it brings the
		// selector and the renderer condition along.
		var selector = root.GetComponent<GameObjectSelector>();
		var condition = root.GetComponent<SelectorRendererCondition>();
		selector.Reset();
		condition.Reset();
		replace.selector = condition;
		Material a = new Material((Shader)null) { name = "A" }, b = new Material((Shader)null) { name = "B" }, c = new Material((Shader)null) { name = "C" };
		Make("Wall", root.transform, typeof(MeshRenderer)).GetComponent<Renderer>().sharedMaterials = new[] { a };
		var tree = Make("Tree", root.transform, typeof(SkinnedMeshRenderer));
		tree.GetComponent<Renderer>().sharedMaterials = new[] { b, a };
		tree.SetActive(false);
		Make("Lamp", root.transform, typeof(MeshRenderer)).GetComponent<Renderer>().sharedMaterials = new[] { c };

		Host.ContextMenu(selector, "SearchType");
		// The inactive Tree is found too, so the search includes inactive objects.
		Assert.Equal("Wall,Tree,Lamp", Names(selector));

		condition.expectMaterials.Add(a);
		Host.ContextMenu(condition, "Cull Result");
		// Tree stays although a is only its second material, so a match in any slot counts.
		Assert.Equal("Wall,Tree", Names(selector));

		replace.oldMaterials.AddRange(new[] { a, b });
		replace.newMaterials.AddRange(new[] { b, c });
		// Pairs run in list order: a becomes b by the first pair, then b becomes c by the second,
		// so every a and b ends as c.
		Host.ContextMenu(replace, "Replace");
		Assert.Equal(new[] { c }, root.transform.Find("Wall").GetComponent<Renderer>().sharedMaterials);
		Assert.Equal(new[] { c, c }, tree.GetComponent<Renderer>().sharedMaterials);
		// Lamp was culled, but it holds only c, which no pair changes, so this check holds either
		// way.
		Assert.Equal(new[] { c }, root.transform.Find("Lamp").GetComponent<Renderer>().sharedMaterials);
	}

	[Fact]
	public void SelectorConditions_NarrowTheSearch()
	{
		Host.Reset();
		var root = Make("Root");
		var selector = root.AddComponent<GameObjectSelector>();
		selector.Reset();
		var cube = Make("CubeA", root.transform, typeof(MeshFilter), typeof(MeshRenderer));
		cube.GetComponent<MeshFilter>().sharedMesh = Cube();
		cube.tag = "Enemy";
		cube.layer = 8;
		cube.transform.localPosition = new Vector3(2, 0, 0);
		var rock = Make("cubeB", root.transform, typeof(MeshFilter));
		rock.GetComponent<MeshFilter>().sharedMesh = new Mesh { name = "Rock", subMeshCount = 2 };
		var group = Make("Group", root.transform);
		Make("Sphere", group.transform, typeof(MeshRenderer)).tag = "EnemyBoss";
		Font f1 = new Font("Arial"), f2 = new Font("Serif");
		var label = Make("Label", root.transform, typeof(Text)).GetComponent<Text>();
		label.font = f1;
		label.fontStyle = FontStyle.Bold;
		Make("Title", root.transform, typeof(Text)).GetComponent<Text>().font = f2;
		var sprite = new Sprite();
		Make("Icon", root.transform, typeof(Image)).GetComponent<Image>().sprite = sprite;
		Make("Back", root.transform, typeof(Image));

		// A component name matches its subclasses: MeshRenderer is a "Renderer".
		var component = root.AddComponent<SelectorComponentCondition>();
		component.Reset();
		component.targetComponentName = "Renderer";
		component.expectComponent = true;
		Host.ContextMenu(component, "Cull Result With Research");
		// cubeB has a MeshFilter but no renderer, so only CubeA and Sphere match.
		Assert.Equal("CubeA,Sphere", Names(selector));
		component.expectComponent = false;
		component.targetComponentName = "Collider";
		Host.ContextMenu(component, "Cull Result With Research");
		// The Collider call starts from a fresh search rather than the two previous results: all 9
		// objects, Root included, lack a collider.
		Assert.Equal(9, selector.results.Count);

		// Names ignore case; the parent rule only reads the direct parent.
		var name = root.AddComponent<SelectorNameCondition>();
		name.Reset();
		name.selfExpectWords.Add("CUBE");
		Host.ContextMenu(name, "Cull Result With Research");
		// cubeB matches CUBE despite its lower case, and CubeA matches too.
		Assert.Equal("CubeA,cubeB", Names(selector));
		name.selfExpectWords.Clear();
		name.parentKeyWords.Add("group");
		Host.ContextMenu(name, "Cull Result With Research");
		Assert.Equal("Root,Sphere", Names(selector));

		var meshes = root.AddComponent<SelectorMeshFilterCondition>();
		meshes.Reset();
		meshes.requireMultiSubMesh = true;
		Host.ContextMenu(meshes, "Cull Result With Research");
		// Only the Rock mesh has subMeshCount 2; the Cube mesh has one.
		Assert.Equal("cubeB", Names(selector));
		meshes.requireMultiSubMesh = false;
		meshes.selfExceptWords.Add("rock");
		Host.ContextMenu(meshes, "Cull Result With Research");
		Assert.Equal("CubeA,cubeB", Names(selector));

		var tags = root.AddComponent<SelectorTagAndLayerCondition>();
		tags.Reset();
		selector.targetTypeName = "Transform";
		tags.exceptTags.Add("Boss");
		tags.expectTags.Add("Enemy");
		Host.ContextMenu(tags, "Cull Result With Research");
		// Sphere's EnemyBoss tag is removed by the Boss except word, so only CubeA remains.
		Assert.Equal("CubeA", Names(selector));
		tags.exceptTags.Clear();
		tags.expectTags.Clear();
		tags.exceptLayers = 1 << 8;
		Host.ContextMenu(tags, "Cull Result With Research");
		// Only CubeA is on layer 8, so 9 - 1 = 8 Transforms remain.
		Assert.Equal(8, selector.results.Count);
		Assert.DoesNotContain("CubeA", Names(selector));

		var text = root.AddComponent<SelectorTextCondition>();
		text.Reset();
		text.expectFonts.Add(f1);
		Host.ContextMenu(text, "Cull Result With Research");
		Assert.Equal("Label", Names(selector));
		text.expectFonts.Clear();
		text.exceptFontsStyle.Add(FontStyle.Bold);
		Host.ContextMenu(text, "Cull Result With Research");
		// Label is bold, so excepting Bold leaves Title.
		Assert.Equal("Title", Names(selector));
		// A wider search keeps the graphics that are not Text.
		selector.targetTypeName = "Graphic";
		text.exceptFonts.Add(f2);
		text.expectFonts.Add(f1);
		text.exceptFontsStyle[0] = FontStyle.Italic;
		Host.ContextMenu(text, "Cull Result With Research");
		// Title is dropped for its f2 font, and Label keeps f1 and is not italic. Icon and Back
		// are Images, which the text rule passes through.
		Assert.Equal("Label,Icon,Back", Names(selector));

		// A null sprite in the except list culls the images without a sprite.
		var image = root.AddComponent<SelectorImageCondition>();
		image.Reset();
		image.exceptSprites.Add(null);
		Host.ContextMenu(image, "Cull Result With Research");
		// Back has no sprite and is culled. Label and Title are not Images and drop out too,
		// unlike under the text rule.
		Assert.Equal("Icon", Names(selector));

		// Flag 1 keeps larger values; rotation reads local euler angles from 0 to 360.
		var transforms = root.AddComponent<SelectorTransformCondition>();
		transforms.Reset();
		selector.targetTypeName = "Transform";
		Host.ContextMenu(selector, "SearchType");
		transforms.flag = 1;
		Host.ContextMenu(transforms, "CullTranformLocalPositionX");
		// CubeA is the only result at local x 2; the others sit at 0.
		Assert.Equal("CubeA", Names(selector));
		group.transform.eulerAngles = new Vector3(0, -10, 0);
		Host.ContextMenu(selector, "SearchType");
		transforms.targetValue = 300;
		Host.ContextMenu(transforms, "CullTranformLocalRotationY");
		// A yaw of -10 reads back as 350 in local euler angles, which is above 300; the others
		// read 0.
		Assert.Equal("Group", Names(selector));
	}

	[Fact]
	public void J33_RenameAndCount()
	{
		Host.Reset();
		var box = Make("OldTree", null, typeof(MeshFilter));
		box.GetComponent<MeshFilter>().sharedMesh = Cube();
		var rename = box.AddComponent<MultipleRename>();
		rename.oldName = "Old";
		rename.targetName = "New";
		Host.ContextMenu(rename, "RenameGameObject");
		Assert.Equal("NewTree", box.name);
		rename.addTailMark = true;
		rename.targetName = "_lod";
		Host.ContextMenu(rename, "RenameGameObject");
		Host.ContextMenu(rename, "RenameGameObject");
		// The second call leaves the name alone, so the tail mark is added only when the name does
		// not already end with it.
		Assert.Equal("NewTree_lod", box.name);

		// In play mode the filter's own mesh copy is named.
		Host.ContextMenu(rename, "RenameWithMeshName");
		// Unity names an instantiated mesh after its source with " Instance" appended.
		Assert.Equal("Cube Instance", box.name);
		box.name = "Cube (3)";
		Host.ContextMenu(rename, "RenameWithTrimDuplicationTrail");
		Assert.Equal("Cube", box.name);
		box.name = "Cube (a)";
		Host.ContextMenu(rename, "RenameWithTrimDuplicationTrail");
		// Only a numeric trail such as (3) is trimmed; (a) stays.
		Assert.Equal("Cube (a)", box.name);

		box.name = "Box";
		var counter = box.AddComponent<TriangleCounter>();
		Host.ContextMenu(counter, "CountTriangle");
		Host.ContextMenu(counter, "CountTriangle");
		// Counting twice gives Box:12, not Box:12:12, so the earlier count is replaced; 36 indices
		// / 3 = 12 triangles.
		Assert.Equal("Box:12", box.name);
		var arm = Make("Arm", box.transform, typeof(SkinnedMeshRenderer));
		arm.GetComponent<SkinnedMeshRenderer>().sharedMesh = Cube();
		arm.SetActive(false);
		counter.includeChildrend = true;
		Host.ContextMenu(counter, "CountTriangle");
		// The child is inactive, so including children alone adds nothing.
		Assert.Equal("Box:12", box.name);
		counter.includeInactive = true;
		Host.ContextMenu(counter, "CountTriangle");
		// With inactive children included too, 12 + 12 = 24.
		Assert.Equal("Box:24", box.name);
	}

	[Fact]
	public void J34_TransformTools()
	{
		Host.Reset();
		// Adjust adds; undo swaps back, so a second undo redoes.
		var item = Make("Item");
		var adjust = item.AddComponent<TransformAdjust>();
		adjust.adjustValue = new Vector3(1, 0, 0);
		Host.ContextMenu(adjust, "Adjust");
		Near(new Vector3(1, 0, 0), item.transform.localPosition);
		Host.ContextMenu(adjust, "UndoLastAdjust");
		Near(Vector3.zero, item.transform.localPosition);
		Host.ContextMenu(adjust, "UndoLastAdjust");
		// The second undo restores (1,0,0), so undo swaps the current and stored values rather
		// than subtracting.
		Near(new Vector3(1, 0, 0), item.transform.localPosition);

		// A unit cube at y 3: its bottom lies 0.5 below the pivot.
		var box = Make("Box", null, typeof(MeshFilter));
		box.GetComponent<MeshFilter>().sharedMesh = Cube();
		box.transform.position = new Vector3(0, 3, 0);
		var pivot = box.AddComponent<PivotBottomOffset>();
		Host.ContextMenu(pivot, "CaculateOffset");
		Assert.Equal(-0.5f, pivot.lowest);
		// The offset is the pivot y minus the lowest point: 3 - (-0.5) = 3.5.
		Assert.Equal(3.5f, pivot.offset);
		Host.ContextMenu(pivot, "MoveOffset");
		// MoveOffset adds the offset to y: 3 + 3.5 = 6.5.
		Assert.Equal(6.5f, box.transform.position.y, 3);
		Host.ContextMenu(pivot, "SetGroudPosition");
		// SetGroudPosition puts the bottom on y 0, so the pivot sits at 0.5.
		Assert.Equal(0.5f, box.transform.position.y, 3);

		// The parent moves to the anchored position; its direct child keeps its world position.
		var anchorRoot = Make("Anchor");
		anchorRoot.transform.localPosition = new Vector3(2, 5, 3);
		var anchorChild = Make("Child", anchorRoot.transform);
		anchorChild.transform.position = new Vector3(2, 6, 3);
		var anchor = anchorRoot.AddComponent<AnchorLocalPosition>();
		anchor.anchorValue = new Vector3(1, 0, 1);
		Host.ContextMenu(anchor, "SetToAnchorPositionWithoutChangeChildren");
		// Anchor (1,0,1) keeps x and z and zeroes y, so (2,5,3) becomes (2,0,3).
		Near(new Vector3(2, 0, 3), anchorRoot.transform.localPosition);
		Near(new Vector3(2, 6, 3), anchorChild.transform.position);
		// The child keeps world (2,6,3), so its local position becomes (2,6,3) - (2,0,3) =
		// (0,6,0).
		Near(new Vector3(0, 6, 0), anchorChild.transform.localPosition);

		// Update-driven tools, set as the Inspector would, then one frame.
		var grid = Make("Grid").AddComponent<GridSetPosition>();
		grid.targetRoot = grid.transform;
		// Slot 2 is inactive, so children 6 and 7 are the active ones at places 5 and 6 counting
		// from 0.
		for (int i = 0; i < 8; i++) Make("Slot" + i, grid.transform).SetActive(i != 2);
		var rig = Make("Rig");
		var aim = Make("Aim", rig.transform).AddComponent<AxisForward>();
		Make("AimTarget", rig.transform).transform.position = new Vector3(5, 0, 0);
		aim.Reset();
		var line = Make("Line", rig.transform).AddComponent<LineItemTrack>();
		line.rootItem = line.transform;
		Make("LineTarget", rig.transform).transform.position = new Vector3(0, 0, 4);
		Host.ContextMenu(line, "AutoFindTarget");
		Host.ContextMenu(line, "CaculateUnitLength");
		// The target sits 4 away along z, which gives a unit length of 4.
		Assert.Equal(4f, line.unitLength, 3);
		line.unitLength = 2;
		var target = Make("Target");
		target.transform.position = new Vector3(1, 2, 3);
		target.transform.eulerAngles = new Vector3(30, 90, 0);
		var track = Make("Track").AddComponent<TransformTrack>();
		track.transform.position = new Vector3(9, 9, 9);
		track.currentPositionTransform = track.transform;
		track.targetTrackPositionTransform = target.transform;
		track.trackPositionFlag = new Vector3(1, 0, 2);
		var center = Make("Center").AddComponent<TransformCenterPositionTrack>();
		center.Reset();
		foreach (var p in new[] { Vector3.zero, new Vector3(2, 4, 0), new Vector3(10, 0, 6) }) { var t = Make("Point").transform; t.position = p; center.itemList.Add(t); }
		var fix = Make("Fix").AddComponent<FixToTarget>();
		fix.target = target.transform;
		var follow = Make("Follow").AddComponent<RotateFollow>();
		follow.target = target.transform;
		var random = Make("Random").AddComponent<TransformAdjustRandom>();
		random.randomStartValue = Vector3.one;
		random.randomEndValue = Vector3.one * 2;
		Host.Frame();

		// Inactive children take no slot: the 6th and 7th active ones sit at (0,0,10) and (10,0,10).
		Near(new Vector3(0, 0, 10), grid.transform.GetChild(6).localPosition);
		Near(new Vector3(10, 0, 10), grid.transform.GetChild(7).localPosition);
		// AimTarget lies along +x from the origin, which is a yaw of 90.
		Near(new Vector3(0, 90, 0), aim.transform.eulerAngles);
		Near(Vector3.zero, line.transform.eulerAngles);
		// With the unit length set to 2, a distance of 4 stretches z to 4 / 2 = 2.
		Near(new Vector3(1, 1, 2), line.transform.localScale);
		// The flags work per axis: x flag 1 copies target x 1, y flag 0 keeps 9, and z flag 2
		// doubles target z 3 to 6.
		Near(new Vector3(1, 9, 6), track.transform.position);
		// The centre is the midpoint of the points' bounds: x 0..10, y 0..4 and z 0..6 give
		// (5,2,3), whereas their mean would be (4, 1.33, 2).
		Near(new Vector3(5, 2, 3), center.transform.position);
		Near(target.transform.position, fix.transform.position);
		Near(target.transform.forward, fix.transform.forward);
		// Only the target's x angle of 30 is copied; its y of 90 is not.
		Near(new Vector3(30, 0, 0), follow.transform.localEulerAngles);
		var moved = random.transform.localPosition;
		// Each axis lands between randomStartValue 1 and randomEndValue 2.
		Assert.True(moved.x >= 1 && moved.x <= 2 && moved.y >= 1 && moved.z <= 2);
	}

	[Fact]
	public void J35_TerrainTextureAndColour()
	{
		Host.Reset();
		var data = new TerrainData { heightmapResolution = 33, size = new Vector3(320, 600, 320) };
		GameObject pine = new GameObject("Pine"), oak = new GameObject("Oak"), rock = new GameObject("Rock");
		Texture2D ground = new Texture2D(4, 4), grass = new Texture2D(2, 2);
		data.treePrototypes = new[] { new TreePrototype { prefab = pine }, new TreePrototype { prefab = oak } };
		data.treeInstances = new[] { new TreeInstance { prototypeIndex = 1 }, new TreeInstance { prototypeIndex = 1 }, new TreeInstance() };
		data.splatPrototypes = new[] { new SplatPrototype { texture = ground } };
		data.detailPrototypes = new[] { new DetailPrototype { prototypeTexture = grass }, new DetailPrototype { prototypeTexture = grass }, new DetailPrototype { prototype = rock } };
		var terrain = Make("Terrain", null, typeof(Terrain));
		terrain.GetComponent<Terrain>().terrainData = data;
		var viewer = terrain.AddComponent<TerrainDataViewer>();
		viewer.Reset();
		Host.ContextMenu(viewer, "FreshData");
		// Prefabs are listed per prototype, and treeCount counts the 3 instances.
		Assert.Equal(new[] { pine, oak }, viewer.prefabs);
		Assert.Equal(3, viewer.treeCount);
		Assert.Equal(new[] { ground }, viewer.terrainTextures);
		Assert.Equal(new[] { rock }, viewer.detailObject);
		// grass serves two detail prototypes but is listed once; the rock prototype has an object
		// and no texture.
		Assert.Equal(new Texture[] { grass }, viewer.detailTexture);
		// Instance prototype indices 1, 1, 0 give the distinct ids in ascending order.
		Assert.Equal(new[] { 0, 1 }, viewer.treeId);

		// Cells are 10 wide and heights are normalised to the 600 high terrain.
		var setter = terrain.AddComponent<TerrainPlaneSetter>();
		setter.Reset();
		// 33 samples over 320 give 320 / 32 = 10 per cell, so x 50 is cell 5 and z 20 is cell 2;
		// height 60 / 600 = 0.1.
		Near(new Vector3(5, 0.1f, 2), setter.WorldToTerrainPostion(new Vector3(50, 60, 20)));
		data.SetHeights(5, 2, new float[,] { { 0.45f } });
		// 0.45 × 600 = 270.
		Near(new Vector3(50, 270, 20), setter.TerrainToWorldPosition(5, 2));
		// Only raising: the height before the offset (0.5) is above the current 0.45, so 0.6 is written.
		var heights = data.GetHeights(0, 0, 33, 33);
		var world = new Vector3(50, 300, 20);
		setter.CheckTerrainHeightValue(heights, ref world, 60, TerrainPlaneSetter.TerrainSetterMode.OnlyIncreaseHeight);
		// GetHeights arrays are indexed [z, x], so cell x 5, z 2 is heights[2, 5]. 0.6 × 600 =
		// 360, the world height 300 plus the offset 60.
		Assert.Equal(0.6f, heights[2, 5], 4);

		// A white logo at a quarter strength blended into the lower right corner of a grey picture.
		var grey = new Color(0.2f, 0.2f, 0.2f);
		var picture = TextureUtility.CreateColorTexture(grey, new Vector2(4, 4));
		var logo = TextureUtility.CreateTexture(2, 2, TextureFormat.RGBA32);
		logo.SetPixels(Enumerable.Repeat(Color.white, 4).ToArray());
		var combined = TextureUtility.CombineTexture(picture, logo, TextAnchor.LowerRight, 0.25f);
		// The result drops alpha and comes out as RGB24.
		Assert.Equal(TextureFormat.RGB24, combined.format);
		// Blend: 0.2 + (1 - 0.2) × 0.25 = 0.4 inside the logo at x 2..3, y 0..1; pixels outside
		// keep 0.2.
		Assert.Equal(0.4f, combined.GetPixel(3, 0).r, 2);
		Assert.Equal(0.4f, combined.GetPixel(2, 1).g, 2);
		Assert.Equal(0.2f, combined.GetPixel(1, 0).r, 2);
		Assert.Equal(0.2f, combined.GetPixel(3, 2).b, 2);
		var stripes = new Texture2D(2, 1);
		stripes.SetPixels(new[] { Color.black, Color.white });
		var wide = TextureUtility.ScaleTexture(stripes, 4, 1);
		Assert.Equal(4, wide.width);
		Assert.Equal(Color.black, wide.GetPixel(1, 0));
		// Widening 2 pixels to 4 makes pixels 0 and 1 black and 2 and 3 white.
		Assert.Equal(Color.white, wide.GetPixel(3, 0));
		// 640 wide at 16:9 gives 640 × 9 / 16 = 360 high.
		Assert.Equal(new Vector2(640, 360), TextureUtility.GetFitScreenshotSize(new Vector2(640, 640)));

		// Hue comes out in degrees, from 0 to 360.
		Assert.Equal(0, HSVUtil.ConvertRgbToHsv(Color.red).H, 3);
		Assert.Equal(120, HSVUtil.ConvertRgbToHsv(Color.green).H, 3);
		Assert.Equal(240, HSVUtil.ConvertRgbToHsv(Color.blue).H, 3);
		Assert.Equal(Color.blue, HSVUtil.ConvertHsvToRgb(240, 1, 1, 1));

		var label = Make("Colour", null, typeof(Text)).GetComponent<Text>();
		label.color = Color.white;
		var show = label.gameObject.AddComponent<ColorShow>();
		show.targetText = label;
		Host.Frame();
		// Channels show as 0 to 255, so white reads 255 each.
		Assert.Equal("255, 255, 255, 255", show.currentMax.value);
		show.AddColorValueStringToText();
		show.AddColorValueStringToText();
		// A second call appends its line after a line break.
		Assert.Equal("255, 255, 255, 255\n255, 255, 255, 255", label.text);
	}

	[Fact]
	public void TerrainPlaneSetter_TakesItsCollidersFaceUnderTheMode()
	{
		Host.Reset();
		// Cells are 10 wide on a 600 high terrain; box tops at 70 (cells x 3..7) and 130 (x 6..10),
		// z 3..7. A box outside the setter is not its own.
		var data = new TerrainData { heightmapResolution = 33, size = new Vector3(320, 600, 320) };
		Make("Terrain", null, typeof(Terrain)).GetComponent<Terrain>().terrainData = data;
		var setter = Make("Setter").AddComponent<TerrainPlaneSetter>();
		setter.Reset();
		foreach (var (x, y) in new[] { (50f, 60f), (80f, 120f) })
		{
			var box = Make("Box", setter.transform, typeof(BoxCollider));
			box.transform.position = new Vector3(x, y, 50);
			box.transform.localScale = new Vector3(45, 20, 45);
		}
		Make("Other", null, typeof(BoxCollider)).transform.position = new Vector3(10, 200, 10);
		data.SetHeights(4, 5, new float[,] { { 0.5f } });
		float H(int x, int z) { return data.GetHeights(x, z, 1, 1)[0, 0] * 600; }

		setter.setterMode = TerrainPlaneSetter.TerrainSetterMode.OnlyIncreaseHeight;
		Host.ContextMenu(setter, "SetTerrainPlane");
		// currentProcess reaches 1 once the pass ends.
		Assert.Equal(1f, setter.currentProcess);
		// Box 1 spans x 27.5..72.5 and z 27.5..72.5, which are cells 3..7 each way. Its top is 60
		// + 20 / 2 = 70.
		Assert.Equal(70, H(5, 5), 2);
		// Cells 6 and 7 lie under both boxes, and raising keeps the higher top, 130.
		Assert.Equal(130, H(6, 5), 2);
		Assert.Equal(130, H(9, 7), 2);
		// Cell (4,5) was set to 0.5 × 600 = 300, above 70, so raising leaves it.
		Assert.Equal(300, H(4, 5), 2);
		// The box outside the setter sits over cell (1,1), yet that cell stays 0.
		Assert.Equal(0, H(1, 1));
		Assert.Equal(0, H(5, 8));

		setter.setterMode = TerrainPlaneSetter.TerrainSetterMode.TargetHeight;
		setter.detectFace = TerrainPlaneSetter.TerrainColliderDetectFace.DownFace;
		setter.availablePointHighAdjustOffset = 6;
		Host.ContextMenu(setter, "SetTerrainPlane");
		// Each face height gets the offset 6: 70 + 6 = 76 and 130 + 6 = 136. The shared cell (6,5)
		// takes 76 in this mode.
		Assert.Equal(76, H(6, 5), 2);
		// TargetHeight also lowers cells: the 300 at (4,5) becomes 76.
		Assert.Equal(76, H(4, 5), 2);
		Assert.Equal(136, H(9, 7), 2);

		// Raising only, with an offset: a cell lower than the face plus the offset is raised to it.
		setter.setterMode = TerrainPlaneSetter.TerrainSetterMode.OnlyIncreaseHeight;
		setter.availablePointHighAdjustOffset = 10;
		Host.ContextMenu(setter, "SetTerrainPlane");
		// (4,5) stood at 76 from the last pass, below 70 + 10, so it is raised to 80.
		Assert.Equal(80, H(4, 5), 2);
	}

	[Fact]
	public void J36_CubemapAndAnimator()
	{
		Host.Reset();
		var probe = Make("Probe", null, typeof(Camera)).AddComponent<RenderSkyboxCubemap>();
		probe.renderCamera = probe.GetComponent<Camera>();
		var water = new Material((Shader)null);
		// The null material entry and its property name pass without a failure.
		probe.targetMaterials = new[] { water, null };
		probe.targetProprotyNames = new[] { "_Cube", "_Other" };
		var made = (Cubemap)Host.ContextMenu(probe, "RenderCubemap");
		// The defaults are a size of 128 and the format RGB24.
		Assert.Equal(128, made.width);
		Assert.Equal(TextureFormat.RGB24, made.format);
		Assert.Same(made, water.GetTexture("_Cube"));
		// Another format makes a new cubemap; realtime reflection renders every interval in Update.
		probe.targetFormat = TextureFormat.RGBA32;
		probe.useRealtimeReflection = true;
		probe.frameCountInterval = 2;
		// Two frames at interval 2 trigger a render. The new format makes a new cubemap, which is
		// set on the material again.
		Host.Run(2 / 60f);
		Assert.Equal(TextureFormat.RGBA32, probe.cubemap.format);
		Assert.Same(probe.cubemap, water.GetTexture("_Cube"));

		var body = Make("Body", null, typeof(Animator));
		var animator = body.GetComponent<Animator>();
		var hand = Make("Hand", null, typeof(MeshRenderer));
		hand.transform.position = new Vector3(1, 2, 3);
		hand.transform.eulerAngles = new Vector3(0, 90, 0);
		var elbow = Make("Elbow", null, typeof(MeshRenderer));
		elbow.transform.position = new Vector3(0, 1, 0);
		var ik = body.AddComponent<AnimatorIKControl>();
		ik.animator = animator;
		ik.iKConfigures.Add(new IKConfigure { ikActive = true, targetIk = AvatarIKGoal.LeftHand, targetTransform = hand.transform, weight = 0.8f });
		ik.iKConfigures.Add(new IKConfigure { targetIk = AvatarIKGoal.RightFoot, targetTransform = hand.transform });
		ik.iKHintConfigures.Add(new IKHintConfigure { ikActive = true, targetIkHint = AvatarIKHint.LeftElbow, targetTransform = elbow.transform, weight = 0.5f });
		Host.Frame();
		// Start hides the goal markers only; the IK pass applies the active entries.
		Assert.False(hand.GetComponent<MeshRenderer>().enabled);
		// Only goal markers are hidden; the elbow hint's renderer stays on.
		Assert.True(elbow.GetComponent<MeshRenderer>().enabled);
		Assert.Equal(0.8f, animator.GetIKPositionWeight(AvatarIKGoal.LeftHand));
		// One weight serves both position and rotation.
		Assert.Equal(0.8f, animator.GetIKRotationWeight(AvatarIKGoal.LeftHand));
		Near(hand.transform.position, animator.GetIKPosition(AvatarIKGoal.LeftHand));
		Near(new Vector3(0, 90, 0), animator.GetIKRotation(AvatarIKGoal.LeftHand).eulerAngles);
		// The RightFoot entry is not active, so its weight stays 0.
		Assert.Equal(0f, animator.GetIKPositionWeight(AvatarIKGoal.RightFoot));
		Assert.Equal(0.5f, animator.GetIKHintPositionWeight(AvatarIKHint.LeftElbow));
		Near(elbow.transform.position, animator.GetIKHintPosition(AvatarIKHint.LeftElbow));
		ik.SetTargetIkControlWeight(AvatarIKGoal.LeftHand, 0.3f);
		Host.Frame();
		// The new weight applies on the next IK pass.
		Assert.Equal(0.3f, animator.GetIKPositionWeight(AvatarIKGoal.LeftHand));
		Host.ContextMenu(ik, "EnableRender");
		Assert.True(hand.GetComponent<MeshRenderer>().enabled);

		var preview = body.AddComponent<AnimatorStatePreview>();
		preview.targetAnimator = animator;
		preview.PlayState("Idle");
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"));
		preview.CrossState("Run", 0.2f);
		// After a cross-fade the state answers to its full path name.
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Run"));
		Assert.False(animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"));
	}

	[Fact]
	public void EditorTools_EdgeRulesAndErrors()
	{
		Host.Reset();
		// A root nested under another root adds its components twice; a cull first drops destroyed results.
		var root = Make("Root");
		var inner = Make("Inner", root.transform);
		var selector = root.AddComponent<GameObjectSelector>();
		selector.Reset();
		selector.roots.Add(inner.transform);
		Host.ContextMenu(selector, "SearchType");
		Assert.Equal("Root,Inner,Inner", Names(selector));
		var names = root.AddComponent<SelectorNameCondition>();
		names.Reset();
		Object.DestroyImmediate(inner);
		Host.ContextMenu(names, "Cull Result");
		// With no words added, Cull Result drops only the destroyed Inner entries.
		Assert.Equal("Root", Names(selector));
		// Any flag but -1, 0 and 1 removes every result.
		var transforms = root.AddComponent<SelectorTransformCondition>();
		transforms.Reset();
		transforms.flag = 2;
		Host.ContextMenu(transforms, "CullTranformLocalScaleX");
		// Flag 2 fits no comparison, so the list ends empty.
		Assert.Empty(selector.results);

		// Divide skips zero axes; world rotation goes through euler angles from 0 to 360.
		var adjust = root.AddComponent<TransformAdjust>();
		root.transform.localScale = new Vector3(4, 6, 8);
		adjust.targetProperties = TransformProperties.Scale;
		adjust.targetCaculation = TransformAdjustCalculation.Divide;
		adjust.adjustValue = new Vector3(2, 0, 4);
		Host.ContextMenu(adjust, "Adjust");
		// 4 / 2 = 2, y is skipped for its 0, and 8 / 4 = 2.
		Near(new Vector3(2, 6, 2), root.transform.localScale);
		adjust.targetProperties = TransformProperties.Rotaition;
		adjust.targetSpace = TransformAdjustSpace.World;
		adjust.targetCaculation = TransformAdjustCalculation.Addition;
		adjust.adjustValue = new Vector3(0, -30, 0);
		Host.ContextMenu(adjust, "Adjust");
		// -30 added to a world yaw of 0 reads back as 330.
		Near(new Vector3(0, 330, 0), root.transform.eulerAngles);

		// No filter: the mesh rename does nothing. No terrain: the plane setter reports it.
		var rename = root.AddComponent<MultipleRename>();
		Host.ContextMenu(rename, "RenameWithMeshName");
		// Without a MeshFilter the name stays as it was.
		Assert.Equal("Root", root.name);
		var setter = root.AddComponent<TerrainPlaneSetter>();
		setter.Reset();
		Host.ContextMenu(setter, "SetTerrainPlane");
		Assert.Contains("Error: Error terrain is null", Host.Logs);
	}
}
