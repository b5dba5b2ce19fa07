// Stand-in only (no Unity counterpart): the host's part of the engine stand-in. It holds the
// world, runs simulated frames in Unity's order, loads the scenes of the build settings,
// registers the prefabs that Resources.Load gives, and sets the input state the game reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Host
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> scripts = new List<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeCall> invokes = new List<InvokeCall>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static int building;
		static readonly List<Component> pendingWake = new List<Component>();
		static int pendingLoad = -1;
		static AsyncOperation pendingLoadOp;
		static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();

		/// <summary>Every line the game wrote through Debug since the last Reset.</summary>
		public static readonly List<string> Logs = new List<string>();
		/// <summary>Raised after a scene is loaded, with its name.</summary>
		public static event Action<string> SceneLoaded;
		/// <summary>Stand-ins clear their statics here.</summary>
		internal static event Action Resetting;
		/// <summary>Stand-ins that run on frames (tweens): scaled and unscaled delta time.</summary>
		internal static event Action<float, float> Ticking;

		internal class InvokeCall { public MonoBehaviour target; public string method; public float due, repeat; }

		/// <summary>A fresh empty world: no objects, scenes, prefabs; time, input and prefs cleared.</summary>
		public static void Reset()
		{
			foreach (var go in Objects().Where(o => o.transform.parentT == null)) DestroyNow(go);
			foreach (var go in objects.ToArray()) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
			objects.Clear(); scripts.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
			scenes.Clear(); prefabs.Clear(); loads.Clear(); pendingWake.Clear(); Logs.Clear();
			building = 0; pendingLoad = -1; pendingLoadOp = null;
			Time.ResetClock();
			PlayerPrefs.DeleteAll();
			Input.ResetState();
			Screen.ResetState();
			Random.Reset();
			Application.ResetState();
			Resetting?.Invoke();
		}

		/// <summary>Adds a scene to the build settings (index 0 first); build creates its objects.</summary>
		public static void Scene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		/// <summary>Registers an asset that Resources.Load gives under path. A GameObject leaves the world.</summary>
		public static void Prefab(string path, Object prefab)
		{
			if (prefab is GameObject go) MakeAsset(go);
			else if (prefab is Component c) MakeAsset(c.gameObject);
			prefabs[path] = prefab;
		}

		/// <summary>Builds objects as a scene load does: Awake and OnEnable run after build, once the
		/// fields are set; prefabs registered inside get none.</summary>
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			if (building == 0) FlushWake();
		}

		/// <summary>Runs one frame of dt seconds (scaled by Time.timeScale for the game's time).</summary>
		public static void Frame(float dt = 1f / 60f)
		{
			if (pendingLoad >= 0) LoadNow();
			Time.Advance(dt);
			foreach (var c in Snapshot()) if (Runs(c) && !c.started) { c.started = true; Call(c, "Start"); }
			// FixedUpdate runs exactly once per Frame here, whatever dt is, and not at all while
			// timeScale is 0; Unity runs it on a fixed timestep, zero or several times per
			// rendered frame.
			if (Time.timeScale > 0) foreach (var c in Snapshot()) if (Runs(c) && c.started) Call(c, "FixedUpdate");
			foreach (var c in Snapshot()) if (Runs(c) && c.started) Call(c, "Update");
			RunInvokes();
			ResumeCoroutines(false);
			Ticking?.Invoke(Time.deltaTime, Time.unscaledDeltaTime);
			foreach (var c in Snapshot()) if (Runs(c) && c.started) Call(c, "LateUpdate");
			// OnGUI runs once per frame here; Unity calls it several times a frame, once for each
			// GUI event such as layout and repaint.
			RunGUI();
			foreach (var op in loads.ToArray()) op.Step();
			ResumeCoroutines(true);
			RunDestroys();
			if (pendingLoad >= 0) LoadNow();
			Input.EndFrame();
		}

		/// <summary>Runs frames of dt until the given seconds of real (unscaled) time have passed.</summary>
		public static void Run(float seconds, float dt = 1f / 60f)
		{
			int n = Mathf.Max(1, Mathf.CeilToInt(seconds / dt - 1e-4f));
			for (int i = 0; i < n; i++) Frame(dt);
		}

		/// <summary>Runs the [ContextMenu(menuName)] command of c as the Inspector does.</summary>
		public static object ContextMenu(Component c, string menuName)
		{
			for (var t = c.GetType(); t != null; t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.GetParameters().Length == 0 && m.GetCustomAttributes(typeof(ContextMenu), true).Cast<ContextMenu>().Any(a => a.menuItem == menuName))
						return Invoke(m, c, new object[0], true);
			throw new ArgumentException("No context menu '" + menuName + "' on " + c.GetType().Name);
		}

		// ---- world bookkeeping ----

		internal static IEnumerable<GameObject> Objects() { return objects.Where(o => !o.destroyed).ToArray(); }
		static Component[] Snapshot() { return scripts.ToArray(); }
		static bool Runs(Component c)
		{
			if (c.destroyed || !c.awoken || c.go == null || !c.go.activeInHierarchy) return false;
			return !(c is Behaviour b) || b.isEnabled;
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void MakeAsset(GameObject root)
		{
			foreach (var t in root.transform.GetComponentsInChildren<Transform>(true))
			{
				t.go.asset = true;
				objects.Remove(t.go);
				foreach (var c in t.go.components) { scripts.Remove(c); pendingWake.Remove(c); }
			}
		}

		internal static void Added(Component c)
		{
			if (c.go.asset) return;
			if (!(c is Transform)) scripts.Add(c);
			if (building > 0) { pendingWake.Add(c); return; }
			if (c.go.activeInHierarchy) Wake(c);
		}

		static void FlushWake()
		{
			var list = pendingWake.ToArray();
			pendingWake.Clear();
			foreach (var c in list) if (!c.destroyed && !c.go.asset && c.go.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
			if (c.destroyed || !c.go.activeInHierarchy) return;
			if (!c.enabledCalled && (!(c is Behaviour b) || b.isEnabled)) { c.enabledCalled = true; Call(c, "OnEnable"); }
		}

		static void Sleep(Component c)
		{
			if (c.enabledCalled) { c.enabledCalled = false; Call(c, "OnDisable"); }
		}

		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			if (go.asset || go.activeInHierarchy == wasActive) return;
			var all = go.transform.GetComponentsInChildren<Transform>(true).Select(t => t.go).ToArray();
			if (go.activeInHierarchy)
			{
				if (building > 0) { foreach (var g in all) foreach (var c in g.components) if (!pendingWake.Contains(c) && !(c is Transform)) pendingWake.Add(c); return; }
				foreach (var g in all) if (g.activeInHierarchy) foreach (var c in g.components.ToArray()) if (!(c is Transform)) Wake(c);
			}
			else
			{
				foreach (var g in all)
					foreach (var c in g.components.ToArray())
					{
						Sleep(c);
						if (c is MonoBehaviour mb) StopCoroutines(mb, co => true);
					}
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.go == null || b.go.asset || !b.go.activeInHierarchy || !b.awoken) return;
			if (b.isEnabled && !b.enabledCalled) { b.enabledCalled = true; Call(b, "OnEnable"); }
			else if (!b.isEnabled) Sleep(b);
		}

		internal static void Reparented(Transform t, bool wasActive)
		{
			if (t.parentT != null && t.parentT.go.asset && !t.go.asset) MakeAsset(t.go);
			ActiveChanged(t.go, wasActive);
		}

		internal static RectTransform MakeRect(GameObject go)
		{
			var old = go.transform;
			var rt = new RectTransform { go = go, parentT = old.parentT, children = old.children, localPos = old.localPos, localRot = old.localRot, localScl = old.localScl };
			if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
			foreach (var ch in rt.children) ch.parentT = rt;
			go.components[0] = rt;
			old.destroyed = true;
			return rt;
		}

		// ---- destroy ----

		internal static void ScheduleDestroy(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		static void RunDestroys()
		{
			foreach (var d in destroys.ToArray())
				if (d.Value <= Time.time + 1e-5f) { destroys.Remove(d); DestroyNow(d.Key); }
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				foreach (var t in go.transform.GetComponentsInChildren<Transform>(true).Reverse())
				{
					foreach (var c in t.go.components.ToArray()) EndComponent(c);
					t.go.destroyed = true;
					objects.Remove(t.go);
				}
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
			}
			else if (obj is Transform tr) DestroyNow(tr.go);
			else if (obj is Component c)
			{
				EndComponent(c);
				c.go?.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void EndComponent(Component c)
		{
			if (c.destroyed) return;
			if (!c.go.asset)
			{
				Sleep(c);
				if (c.awoken) Call(c, "OnDestroy");
			}
			c.destroyed = true;
			scripts.Remove(c);
			pendingWake.Remove(c);
			if (c is MonoBehaviour mb) { StopCoroutines(mb, co => true); invokes.RemoveAll(i => i.target == mb); }
		}

		// ---- scenes ----

		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

		internal static void RequestLoad(int index, AsyncOperation op)
		{
			if (index < 0 || index >= scenes.Count) { Debug.LogError("Scene index " + index + " is not in the build settings"); return; }
			pendingLoad = index;
			pendingLoadOp = op;
		}

		static void LoadNow()
		{
			int index = pendingLoad;
			var op = pendingLoadOp;
			pendingLoad = -1; pendingLoadOp = null;
			foreach (var go in Objects().Where(o => o.transform.parentT == null && !o.keepOnLoad)) DestroyNow(go);
			Application.SetLoaded(index, scenes[index].Key);
			Build(scenes[index].Value);
			if (op != null) op.Finish();
			SceneLoaded?.Invoke(scenes[index].Key);
			foreach (var c in Snapshot()) if (!c.destroyed && c.awoken && c.go.activeInHierarchy) Call(c, "OnLevelWasLoaded", index);
		}

		// ---- messages ----

		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + "::" + name;
			if (methodCache.TryGetValue(key, out var found)) return found;
			var list = new List<MethodInfo>();
			for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
			return methodCache[key] = list.ToArray();
		}

		static MethodInfo Pick(Type type, string name, object arg, bool hasArg)
		{
			var ms = Methods(type, name);
			if (hasArg && arg != null)
			{
				var one = ms.FirstOrDefault(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(arg));
				if (one != null) return one;
			}
			return ms.FirstOrDefault(m => m.GetParameters().Length == 0) ?? (hasArg ? ms.FirstOrDefault(m => m.GetParameters().Length == 1 && arg == null) : null);
		}

		/// <summary>Calls a message with no argument, or with arg where the method takes one.</summary>
		internal static bool Call(Component c, string name, object arg = null) { return CallMessage(c, name, arg, arg != null, out _); }

		static bool CallMessage(Component c, string name, object arg, bool hasArg, out object result)
		{
			result = null;
			var m = Pick(c.GetType(), name, arg, hasArg);
			if (m == null) return false;
			var args = m.GetParameters().Length == 0 ? new object[0] : new[] { arg };
			result = Invoke(m, c, args, false);
			if (result is IEnumerator e && c is MonoBehaviour mb && m.ReturnType == typeof(IEnumerator) && name != "StartCoroutine") StartCoroutine(mb, e, name);
			return true;
		}

		static object Invoke(MethodInfo m, object target, object[] args, bool rethrow)
		{
			try { return m.Invoke(m.IsStatic ? null : target, args); }
			catch (TargetInvocationException ex)
			{
				if (rethrow) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
				Debug.LogException(ex.InnerException);
				return null;
			}
		}

		/// <summary>SendMessage on one object: every script with the method (inactive objects get none).</summary>
		internal static bool Message(GameObject go, string name, object arg)
		{
			if (go == null || !go.activeInHierarchy) return false;
			bool any = false;
			foreach (var c in go.components.ToArray())
				if (!c.destroyed && c is MonoBehaviour) any |= CallMessage(c, name, arg, true, out _);
			return any;
		}

		// ---- invoke ----

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			if (Methods(mb.GetType(), method).Length == 0) { Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + method + " couldn't be called."); return; }
			invokes.Add(new InvokeCall { target = mb, method = method, due = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string method) { invokes.RemoveAll(i => i.target == mb && (method == null || i.method == method)); }

		static void RunInvokes()
		{
			foreach (var i in invokes.OrderBy(x => x.due).ToArray())
			{
				if (!invokes.Contains(i) || i.due > Time.time + 1e-5f) continue;
				if (i.target == null) { invokes.Remove(i); continue; }
				if (i.repeat > 0) i.due += i.repeat; else if (i.repeat == 0) i.due = Time.time + Time.deltaTime; else invokes.Remove(i);
				Call(i.target, i.method);
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (!owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(owner, routine, methodName);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (var co in coroutines.ToArray())
				if (co.owner == owner && which(co)) { co.done = true; coroutines.Remove(co); }
		}

		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				if (co.owner == null) { co.done = true; break; }
				var top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); co.done = true; break; }
				if (co.done) break;
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				var cur = top.Current;
				if (cur is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (cur is Coroutine other && other.done) continue;
				co.wait = cur;
				co.waitFrame = Time.frameCount;
				if (cur is WaitForSeconds w) co.until = Time.time + w.seconds;
				return;
			}
			coroutines.Remove(co);
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			var w = co.wait;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (w is WaitForSeconds) return Time.time >= co.until - 1e-5f;
			if (w is AsyncOperation op) return op.isDone;
			if (w is Coroutine other) return other.done;
			if (w is CustomYieldInstruction cy) return !cy.keepWaiting;
			return Time.frameCount > co.waitFrame;
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (var co in coroutines.ToArray())
				if (!co.done && coroutines.Contains(co) && Ready(co, endOfFrame)) Step(co);
		}

		// ---- instantiate ----

		internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
			if (srcRoot == null)
			{
				var copy = original.CloneAsset();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			var root = CloneTree(srcRoot, map);
			foreach (var pair in map.ToArray())
				if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)pair.Value, map);
			root.name = srcRoot.name + "(Clone)";
			var rt = root.transform;
			if (parent != null)
			{
				rt.parentT = parent; parent.children.Add(rt);
				if (worldStays && pos == null) { rt.position = srcRoot.transform.position; rt.rotation = srcRoot.transform.rotation; }
				if (parent.go.asset) MakeAsset(root);
			}
			else if (pos == null) { rt.localPos = srcRoot.transform.position; rt.localRot = srcRoot.transform.rotation; }
			if (pos != null) { rt.position = pos.Value; rt.rotation = rot.Value; }
			var all = rt.GetComponentsInChildren<Transform>(true);
			foreach (var t in all) if (!t.go.asset) Register(t.go);
			foreach (var t in all) foreach (var c in t.go.components) if (!(c is Transform)) Added(c);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var dst = new GameObject(src.name, false) { active = src.active, layer = src.layer, tag = src.tag, isStatic = src.isStatic };
			map[src] = dst;
			var st = src.transform;
			if (st is RectTransform srt)
			{
				var drt = new RectTransform { go = dst, anchorMin = srt.anchorMin, anchorMax = srt.anchorMax, pivot = srt.pivot, sizeDelta = srt.sizeDelta };
				dst.components[0] = drt;
			}
			var dt = dst.transform;
			dt.localPos = st.localPos; dt.localRot = st.localRot; dt.localScl = st.localScl;
			map[st] = dt;
			foreach (var c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.go = dst;
				if (c is Behaviour b) ((Behaviour)nc).isEnabled = b.isEnabled;
				dst.components.Add(nc);
				map[c] = nc;
			}
			foreach (var child in st.children)
			{
				var cc = CloneTree(child.go, map);
				cc.transform.parentT = dt;
				dt.children.Add(cc.transform);
			}
			return dst;
		}

		static readonly Assembly engine = typeof(Host).Assembly;

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
		{
			for (var t = src.GetType(); t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				bool isEngine = t.Assembly == engine;
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly && !isEngine) continue;
					if (!isEngine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (CloneValue(f.GetValue(src), f.FieldType, map, depth, isEngine, out var v)) f.SetValue(dst, v);
				}
			}
		}

		static bool CloneValue(object v, Type declared, Dictionary<Object, Object> map, int depth, bool isEngine, out object result)
		{
			result = v;
			if (v == null) return true;
			if (v is Object o) { if (map.TryGetValue(o, out var m)) result = m; return true; }
			var type = v.GetType();
			if (type.IsPrimitive || type.IsEnum || v is string || type.IsValueType) return true;
			if (v is UnityEngine.Events.UnityEventBase ev)
			{
				// Listeners on objects stand for the Inspector's persistent calls and are kept,
				// re-pointed into the clone; listeners added by code (closures) are not copied.
				var copy = (UnityEngine.Events.UnityEventBase)Activator.CreateInstance(type, true);
				foreach (var d in ev.listeners)
					if (d.Target is Object target)
						copy.listeners.Add(Delegate.CreateDelegate(d.GetType(), map.TryGetValue(target, out var mt) ? mt : target, d.Method));
				result = copy; return true;
			}
			if (depth > 8) return false;
			if (v is Array arr)
			{
				var na = Array.CreateInstance(type.GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) if (CloneValue(arr.GetValue(i), type.GetElementType(), map, depth + 1, isEngine, out var e)) na.SetValue(e, i);
				result = na; return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (var item in (IList)v) { CloneValue(item, type.GetGenericArguments()[0], map, depth + 1, isEngine, out var e); list.Add(e); }
				result = list; return true;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type) && type.Assembly != typeof(object).Assembly)
			{
				object copy;
				try { copy = Activator.CreateInstance(type, true); }
				catch (MissingMethodException) { copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type); }
				CopyFields(v, copy, map, depth + 1);
				result = copy; return true;
			}
			return isEngine;
		}
	}
}
