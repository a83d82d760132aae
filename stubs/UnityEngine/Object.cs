// Stand-in for the Unity engine (UnityEngine): objects, components, behaviours and transforms.
// Only the members that the scripts, Adds, the example and the tests call, doing what Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)Engine.Copy((GameObject)(Object)original);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Engine.kept.Add(((GameObject)target).transform.root.gameObject);
        }

        /// <summary>
        /// Only a GameObject can be destroyed here, and it leaves the scene at once; Unity also
        /// destroys a component and does so at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var go = (GameObject)obj;
            go.transform.parent = null;
            Engine.roots.Remove(go);
            Engine.kept.Remove(go);
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Engine.Live().Where(type.IsInstanceOfType).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// A method that no component has is skipped silently here, where Unity by default logs an
        /// error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components.ToList())
                Engine.Send(component, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Engine.Active().FirstOrDefault(go => go.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.Active().FirstOrDefault(go => go.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override Component Copy(GameObject owner)
        {
            var copy = (MonoBehaviour)base.Copy(owner);
            copy.awoken = copy.started = false;
            return copy;
        }

        public void Invoke(string methodName, float time)
        {
            Engine.calls.Add(new Engine.Call { owner = this, name = methodName, due = Engine.now + time });
        }

        public void CancelInvoke()
        {
            Engine.calls.RemoveAll(call => call.owner == this && call.routine == null);
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.calls.Exists(call => call.owner == this && call.routine == null && call.name == methodName);
        }

        public void StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)GetType().GetMethod(methodName).Invoke(this, null);
            Engine.Resume(new Engine.Call { owner = this, name = methodName, routine = routine });
        }

        public void StopCoroutine(string methodName)
        {
            Engine.calls.RemoveAll(call => call.owner == this && call.routine != null && call.name == methodName);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// position is a plain field, so a child does not move with its parent as in Unity.
        /// </summary>
        public Vector3 position;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                else
                    Engine.roots.Remove(gameObject);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
                else
                    Engine.roots.Add(gameObject);
            }
        }

        public Transform root { get { return parent == null ? this : parent.root; } }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(Vector3 eulers)
        {
            // Adds the angles axis by axis and wraps with %, so a negative sum stays negative;
            // Unity composes rotations and reads eulerAngles back in 0 to 360.
            eulerAngles = new Vector3((eulerAngles.x + eulers.x) % 360, (eulerAngles.y + eulers.y) % 360, (eulerAngles.z + eulers.z) % 360);
        }
    }
}
