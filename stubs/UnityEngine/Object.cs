// A plain stand-in for the Unity engine (no registry serves it): its objects, components and assets,
// only the members that the game's scripts call. There is no sound device or renderer here.
using System;

namespace UnityEngine {
  public class Object {
    public string name { get; set; }
  }

  public class Component : Object {
    public GameObject gameObject { get; internal set; }
  }

  public class Behaviour : Component {
  }

  // Unity calls a script's Start, Update and OnGUI by name; here the host does.
  public class MonoBehaviour : Behaviour {
  }

  public class GameObject : Object {
    public GameObject(string name) {
      this.name = name;
    }

    // Creates the UnityEngine component of that name, e.g. "AudioSource".
    public Component AddComponent(string className) {
      return AddComponent(Type.GetType("UnityEngine." + className, true));
    }

    public Component AddComponent(Type componentType) {
      Component component = (Component) Activator.CreateInstance(componentType);
      component.gameObject = this;
      component.name = name;
      return component;
    }
  }

  public class Camera : Behaviour {
    // The scene's main camera; the host sets it when it loads a scene with one.
    public static Camera main;

    public Color backgroundColor;
  }

  public struct Color {
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float r, float g, float b, float a) {
      this.r = r;
      this.g = g;
      this.b = b;
      this.a = a;
    }

    public static Color black { get { return new Color(0, 0, 0, 1); } }
    public static Color white { get { return new Color(1, 1, 1, 1); } }
  }

  public class Texture : Object {
  }

  public class Texture2D : Texture {
  }

  public class Font : Object {
  }

  public class AudioClip : Object {
  }

  // No sound device here: Play and Stop have nothing to drive.
  public class AudioSource : Behaviour {
    public AudioClip clip;
    public bool loop;

    public void Play() {
    }

    public void Stop() {
    }
  }
}
