using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Editor tools run from the Inspector's context menu (J32–J36).
public class EditorToolsTests
{
	static GameObject Make(string name, Transform parent = null, params System.Type[] types)
	{
		var go = new GameObject(name, types);
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	static string Names(GameObjectSelector s) { return string.Join(",", s.results.Select(c => c.name)); }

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
		Assert.Equal("Wall,Tree,Lamp", Names(selector));

		condition.expectMaterials.Add(a);
		Host.ContextMenu(condition, "Cull Result");
		Assert.Equal("Wall,Tree", Names(selector));

		replace.oldMaterials.AddRange(new[] { a, b });
		replace.newMaterials.AddRange(new[] { b, c });
		Host.ContextMenu(replace, "Replace");
		Assert.Equal(new[] { c }, root.transform.Find("Wall").GetComponent<Renderer>().sharedMaterials);
		Assert.Equal(new[] { c, c }, tree.GetComponent<Renderer>().sharedMaterials);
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
		Assert.Equal("CubeA,Sphere", Names(selector));
		component.expectComponent = false;
		component.targetComponentName = "Collider";
		Host.ContextMenu(component, "Cull Result With Research");
		Assert.Equal(9, selector.results.Count);

		// Names ignore case; the parent rule only reads the direct parent.
		var name = root.AddComponent<SelectorNameCondition>();
		name.Reset();
		name.selfExpectWords.Add("CUBE");
		Host.ContextMenu(name, "Cull Result With Research");
		Assert.Equal("CubeA,cubeB", Names(selector));
		name.selfExpectWords.Clear();
		name.parentKeyWords.Add("group");
		Host.ContextMenu(name, "Cull Result With Research");
		Assert.Equal("Root,Sphere", Names(selector));

		var meshes = root.AddComponent<SelectorMeshFilterCondition>();
		meshes.Reset();
		meshes.requireMultiSubMesh = true;
		Host.ContextMenu(meshes, "Cull Result With Research");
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
		Assert.Equal("CubeA", Names(selector));
		tags.exceptTags.Clear();
		tags.expectTags.Clear();
		tags.exceptLayers = 1 << 8;
		Host.ContextMenu(tags, "Cull Result With Research");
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
		Assert.Equal("Title", Names(selector));

		// A null sprite in the except list culls the images without a sprite.
		var image = root.AddComponent<SelectorImageCondition>();
		image.Reset();
		image.exceptSprites.Add(null);
		Host.ContextMenu(image, "Cull Result With Research");
		Assert.Equal("Icon", Names(selector));

		var flag = root.AddComponent<SelectorEditorFlagCondition>();
		flag.Reset();
		Host.ContextMenu(flag, "Cull Result With Research");
		Assert.Equal("Icon,Back", Names(selector));

		// Flag 1 keeps larger values; rotation reads world euler angles from 0 to 360.
		var transforms = root.AddComponent<SelectorTransformCondition>();
		transforms.Reset();
		selector.targetTypeName = "Transform";
		Host.ContextMenu(selector, "SearchType");
		transforms.flag = 1;
		Host.ContextMenu(transforms, "CullTranformLocalPositionX");
		Assert.Equal("CubeA", Names(selector));
		group.transform.eulerAngles = new Vector3(0, -10, 0);
		Host.ContextMenu(selector, "SearchType");
		transforms.targetValue = 300;
		Host.ContextMenu(transforms, "CullTranformLocalRotationY");
		Assert.Equal("Group,Sphere", Names(selector));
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
		Assert.Equal("NewTree_lod", box.name);

		// In play mode the filter's own mesh copy is named.
		Host.ContextMenu(rename, "RenameWithMeshName");
		Assert.Equal("Cube Instance", box.name);
		box.name = "Cube (3)";
		Host.ContextMenu(rename, "RenameWithTrimDuplicationTrail");
		Assert.Equal("Cube", box.name);
		box.name = "Cube (a)";
		Host.ContextMenu(rename, "RenameWithTrimDuplicationTrail");
		Assert.Equal("Cube (a)", box.name);

		box.name = "Box";
		var counter = box.AddComponent<TriangleCounter>();
		Host.ContextMenu(counter, "CountTriangle");
		Host.ContextMenu(counter, "CountTriangle");
		Assert.Equal("Box:12", box.name);
		var arm = Make("Arm", box.transform, typeof(SkinnedMeshRenderer));
		arm.GetComponent<SkinnedMeshRenderer>().sharedMesh = Cube();
		arm.SetActive(false);
		counter.includeChildrend = true;
		Host.ContextMenu(counter, "CountTriangle");
		Assert.Equal("Box:12", box.name);
		counter.includeInactive = true;
		Host.ContextMenu(counter, "CountTriangle");
		Assert.Equal("Box:24", box.name);
	}
}
