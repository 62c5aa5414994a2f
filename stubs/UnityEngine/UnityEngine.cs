// Stand-in for the Unity engine, not the engine: only the members that the scripts call, doing plain
// work, plus the host's part (making objects, playing frames, pressing buttons, delivering messages).
// There is no renderer, physics engine, navigation mesh, editor or scene file here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destruido;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copia = Copiar(original, null);
            copia.transform.position = position;
            copia.transform.rotation = rotation;
            return copia;
        }

        // As in Unity, the copy keeps the original's local pose, now under the parent.
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return Copiar(original, parent);
        }

        /// <summary>
        /// Unlike Unity, the copy here is always active, even when the original is inactive, and
        /// child objects are not copied. Unity's Instantiate keeps the original's active state and
        /// copies its whole hierarchy.
        /// </summary>
        static GameObject Copiar(GameObject original, Transform padre)
        {
            GameObject copia = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copia.componentes.Clear();
            foreach (Component c in original.componentes)
            {
                Component nuevo = (Component)c.MemberwiseClone();
                nuevo.gameObject = copia;
                if (nuevo is MonoBehaviour m)
                {
                    m.iniciado = false;
                    m.corrutinas = new List<Corrutina>();
                }
                copia.componentes.Add(nuevo);
            }
            copia.transform = copia.GetComponent<Transform>();
            copia.transform.padre = padre;
            return copia;
        }

        public static void Destroy(Object obj)
        {
            // Here the object leaves the scene at once, whereas Unity destroys it only after the
            // current Update loop.
            obj.destruido = true;
            if (obj is Component c)
            {
                c.gameObject.componentes.Remove(c);
            }
            else
            {
                Engine.escena.Remove((GameObject)obj);
            }
        }

        // Host's part: the components of type T on the scene's active objects.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.escena.Where(g => g.Activo).SelectMany(g => g.componentes.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal List<Component> componentes = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.escena.Add(this);
        }

        public Transform transform { get; internal set; }
        public bool activeSelf { get; private set; } = true;
        internal bool Activo => activeSelf && !destruido && (transform.padre == null || transform.padre.gameObject.Activo);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            componentes.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return componentes.OfType<T>().FirstOrDefault();
        }

        // Calls the method on each script of the object, private ones too: how collisions, triggers
        // and clicks arrive.
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script has is skipped silently here, while Unity's SendMessage by
            // default logs an error when nothing receives it.
            foreach (MonoBehaviour m in componentes.OfType<MonoBehaviour>().ToList())
            {
                m.Llamar(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    class Corrutina
    {
        public IEnumerator rutina;
        public string nombre;
        public float despierta;
        public int cuadro;
    }

    public class MonoBehaviour : Behaviour
    {
        const BindingFlags Metodos = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal bool iniciado;
        internal List<Corrutina> corrutinas = new List<Corrutina>();
        internal bool Vivo => !destruido && gameObject.Activo;

        // As in Unity, a coroutine runs at once up to its first yield.
        public void StartCoroutine(IEnumerator routine)
        {
            Empezar(routine, null);
        }

        // As in Unity, only a coroutine started by its name stops by its name.
        public void StartCoroutine(string methodName)
        {
            Empezar((IEnumerator)GetType().GetMethod(methodName, Metodos).Invoke(this, null), methodName);
        }

        void Empezar(IEnumerator routine, string nombre)
        {
            Corrutina c = new Corrutina { rutina = routine, nombre = nombre };
            corrutinas.Add(c);
            Seguir(c);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            corrutinas.RemoveAll(c => c.rutina == routine);
        }

        public void StopCoroutine(string methodName)
        {
            corrutinas.RemoveAll(c => c.nombre == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal void Seguir(Corrutina c)
        {
            c.cuadro = Engine.cuadro;
            if (!c.rutina.MoveNext())
            {
                corrutinas.Remove(c);
                return;
            }
            c.despierta = Time.time + (c.rutina.Current is WaitForSeconds w ? w.segundos : 0);
        }

        internal void Llamar(string metodo, object valor = null)
        {
            MethodInfo info = GetType().GetMethod(metodo, Metodos);
            if (info != null)
            {
                object[] argumentos = info.GetParameters().Length == 0 ? null : new[] { valor };
                info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, argumentos, null);
            }
        }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        internal Transform padre;
        Vector3 posicionLocal;
        public Quaternion localRotation = Quaternion.identity;

        // As in Unity, a new parent keeps the world pose.
        public Transform parent
        {
            get => padre;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                padre = value;
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => padre == null ? posicionLocal : padre.position + padre.rotation * posicionLocal;
            set => posicionLocal = padre == null ? value : Quaternion.Inverse(padre.rotation) * (value - padre.position);
        }

        public Quaternion rotation
        {
            get => padre == null ? localRotation : padre.rotation * localRotation;
            set => localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 forward => rotation * Vector3.forward;

        public void Translate(Vector3 translation)
        {
            Translate(translation.x, translation.y, translation.z);
        }

        public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
        {
            Vector3 v = new Vector3(x, y, z);
            position += relativeTo == Space.Self ? rotation * v : v;
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(Dot(this, this));
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        const double Grados = 180 / Math.PI;
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Unity's order: about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => Eje(0, 1, 0, y) * Eje(1, 0, 0, x) * Eje(0, 0, 1, z);
        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        static Quaternion Eje(float ex, float ey, float ez, float angulo)
        {
            float s = (float)Math.Sin(angulo / Grados / 2);
            return new Quaternion(ex * s, ey * s, ez * s, (float)Math.Cos(angulo / Grados / 2));
        }

        // Read back from where the rotation takes the axes, in degrees from 0 to 360.
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * Vector3.up;
                return new Vector3(Angulo(Math.Asin(Math.Clamp(-f.y, -1, 1))), Angulo(Math.Atan2(f.x, f.z)), Angulo(Math.Atan2(r.y, u.y)));
            }
        }

        static float Angulo(double radianes)
        {
            // Rounds to four decimals, which Unity does not do.
            float g = (float)Math.Round(radianes * Grados, 4);
            return g < 0 ? g + 360 : g;
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 d = forward.normalized;
            return Euler((float)(-Math.Asin(d.y) * Grados), (float)(Math.Atan2(d.x, d.z) * Grados), 0);
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            float cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (cos < 0)
            {
                cos = -cos;
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            }
            double angulo = Math.Acos(Math.Min(cos, 1)), s = Math.Sin(angulo);
            float pa = s < 1e-6 ? 1 - t : (float)(Math.Sin((1 - t) * angulo) / s);
            float pb = s < 1e-6 ? t : (float)(Math.Sin(t * angulo) / s);
            return new Quaternion(a.x * pa + b.x * pb, a.y * pa + b.y * pb, a.z * pa + b.z * pb, a.w * pa + b.w * pb);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0, 1);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
    }

    public enum KeyCode { LeftShift, LeftControl }

    // What the host pressed reaches the scripts on the next frame; "down" and "up" last one frame.
    public static class Input
    {
        static HashSet<string> antes = new HashSet<string>(), ahora = new HashSet<string>();
        internal static readonly HashSet<string> proximo = new HashSet<string>();
        internal static readonly Dictionary<string, float> ejes = new Dictionary<string, float>();

        internal static void Avanzar()
        {
            antes = ahora;
            ahora = new HashSet<string>(proximo);
        }

        /// <summary>
        /// The axis value comes back exactly as set, without the smoothing Unity applies to
        /// keyboard axes.
        /// </summary>
        public static float GetAxis(string axisName) => ejes.TryGetValue(axisName, out float v) ? v : 0;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static bool GetKey(KeyCode key) => GetButton(key.ToString());
        public static bool GetMouseButton(int button) => GetButton("mouse " + button);
        public static bool GetMouseButtonDown(int button) => GetButtonDown("mouse " + button);
        public static bool GetButton(string buttonName) => ahora.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => ahora.Contains(buttonName) && !antes.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => !ahora.Contains(buttonName) && antes.Contains(buttonName);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random azar = new System.Random();
        /// <summary>
        /// Unlike Unity's float Range, this never returns the maximum itself.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)azar.NextDouble() * (maxInclusive - minInclusive);
        public static int Range(int minInclusive, int maxExclusive) => azar.Next(minInclusive, maxExclusive);
    }

    public class WaitForSeconds
    {
        internal float segundos;

        public WaitForSeconds(float seconds)
        {
            segundos = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    // The editor's drawing is not rebuilt: a line says what would be drawn.
    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) => Debug.Log("Gizmos: wire sphere at " + center + ", radius " + radius + ", " + color);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> valores = new Dictionary<string, object>();
        public static string GetString(string key) => valores.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) => valores[key] = value;
        public static int GetInt(string key) => valores.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => valores[key] = value;
        public static void DeleteAll() => valores.Clear();
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public enum ForceMode { Force, Impulse }

    // No physics engine integrates the velocity. A force acts for one physics step of 0.02 s on a
    // mass of 1; an impulse acts at once.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += mode == ForceMode.Impulse ? force : force * 0.02f;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Camera : Behaviour
    {
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // Colliders are taken as spheres of radius 0.5 about their object's position.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            Func<Collider, float> distancia = c => Vector3.Dot(c.transform.position - ray.origin, ray.direction);
            hitInfo = new RaycastHit { collider = Object.FindObjectsOfType<Collider>()
                .Where(c => distancia(c) >= 0 && Vector3.Distance(c.transform.position, ray.origin + ray.direction * distancia(c)) <= 0.5f)
                .OrderBy(distancia).FirstOrDefault() };
            return hitInfo.collider != null;
        }
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class SpriteRenderer : Component
    {
        public Material material = new Material();
        public Color color = new Color(1, 1, 1, 1);
        public bool enabled = true;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> valores = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => valores[name] = value;
        public bool GetBool(string name) => valores.TryGetValue(name, out bool v) && v;
    }

    // The host's part that Unity plays around the scripts.
    public static class Engine
    {
        internal static readonly List<GameObject> escena = new List<GameObject>();
        internal static int cuadro;

        // One frame: Start once before a script's first Update, then Update, then each coroutine
        // whose wait is over.
        public static void Step(float deltaTime = 0.02f)
        {
            // Unlike Unity, a frame here calls no Awake, OnEnable, FixedUpdate or LateUpdate.
            cuadro++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.Avanzar();
            foreach (MonoBehaviour m in Scripts().Where(m => !m.iniciado))
            {
                m.iniciado = true;
                m.Llamar("Start");
            }
            foreach (MonoBehaviour m in Scripts().Where(m => m.iniciado))
            {
                m.Llamar("Update");
            }
            foreach (MonoBehaviour m in Object.FindObjectsOfType<MonoBehaviour>())
            {
                foreach (Corrutina c in m.corrutinas.ToList())
                {
                    // A coroutine of an inactive object is only skipped here and resumes if the
                    // object becomes active again; Unity stops such coroutines for good.
                    if (m.Vivo && m.corrutinas.Contains(c) && c.despierta <= Time.time && c.cuadro < cuadro)
                    {
                        m.Seguir(c);
                    }
                }
            }
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().Where(m => m.enabled && m.Vivo);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--)
            {
                Step();
            }
        }

        public static void Press(string name) => Input.proximo.Add(name);
        public static void Release(string name) => Input.proximo.Remove(name);
        public static void SetAxis(string name, float value) => Input.ejes[name] = value;

        internal static void Vaciar()
        {
            escena.ForEach(g => g.destruido = true);
            escena.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    // As in Unity, loading a scene ends every object of the current one. Scenes are not written.
    public static class SceneManager
    {
        static Scene activa;
        public static Scene GetActiveScene() => activa;
        public static void LoadScene(int sceneBuildIndex) => Cargar(new Scene { buildIndex = sceneBuildIndex });
        public static void LoadScene(string sceneName) => Cargar(new Scene { buildIndex = -1, name = sceneName });

        static void Cargar(Scene escena)
        {
            // The load happens at once here, while Unity finishes LoadScene on the next frame. A
            // scene loaded by index has no name and one loaded by name has build index -1, whereas
            // Unity fills in both.
            Engine.Vaciar();
            activa = escena;
        }
    }
}

namespace UnityEngine.AI
{
    // There is no navigation mesh: the agent keeps its destination and does not move.
    public class NavMeshAgent : Behaviour
    {
        public float speed, stoppingDistance;
        public Vector3 destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}
