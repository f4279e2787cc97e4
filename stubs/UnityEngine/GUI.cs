// A plain stand-in for the Unity engine's immediate-mode GUI, only the members that the game's scripts
// call. Nothing is rendered: GUI keeps what one OnGUI pass draws, in order, as text for the host
// (example/), and presses a button that the host says was clicked.
using System;
using System.Collections.Generic;

namespace UnityEngine {
  public enum TextAnchor {
    MiddleCenter
  }

  public struct Vector2 {
    public float x;
    public float y;

    public Vector2(float x, float y) {
      this.x = x;
      this.y = y;
    }
  }

  public struct Rect {
    public float x;
    public float y;
    public float width;
    public float height;

    public Rect(float x, float y, float width, float height) {
      this.x = x;
      this.y = y;
      this.width = width;
      this.height = height;
    }
  }

  public class GUIContent {
    public static GUIContent none = new GUIContent();
  }

  public class GUIStyleState {
    public Texture2D background;
  }

  public class GUIStyle {
    public GUIStyleState normal = new GUIStyleState();
    public GUIStyleState hover = new GUIStyleState();
    public GUIStyleState active = new GUIStyleState();
    public TextAnchor alignment;
    public Font font;
    public int fontSize;
    public bool wordWrap;
    public bool stretchWidth;
    public bool stretchHeight;
  }

  public static class GUI {
    // What the current pass has drawn: a text as it is, a picture as "(name)", a button as "[label]".
    public static List<string> drawn = new List<string>();
    public static List<string> buttons = new List<string>();
    // The label that the player clicked: the first button drawn with it in the next pass is pressed.
    public static string clicked;

    // The height of the open scroll view, 0 outside one.
    private static float viewHeight;

    public static void Box(Rect position, string text, GUIStyle style) {
      Draw(text, null, style);
    }

    public static void Box(Rect position, Texture image, GUIStyle style) {
      Draw(string.Empty, image, style);
    }

    public static void Box(Rect position, GUIContent content, GUIStyle style) {
      Draw(string.Empty, null, style);
    }

    public static string TextArea(Rect position, string text, GUIStyle style) {
      if (text != string.Empty) {
        Draw(text, null, style);
      }
      return text;
    }

    public static bool Button(Rect position, string text, GUIStyle style) {
      drawn.Add("[" + text + "]");
      buttons.Add(text);
      if (clicked == text) {
        clicked = null;
        return true;
      }
      return false;
    }

    public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) {
      viewHeight = position.height;
      return scrollPosition;
    }

    public static void EndScrollView() {
      viewHeight = 0;
    }

    // A box or text area: its text, else the name of its picture or of its style's background.
    // Inside a scroll view, unscrolled, only the lines that fit the view's height show.
    private static void Draw(string text, Texture image, GUIStyle style) {
      if (text == string.Empty) {
        Texture picture = image ?? style.normal.background;
        if (picture != null) {
          drawn.Add("(" + picture.name + ")");
        }
        return;
      }
      if (viewHeight > 0 && style.fontSize > 0) {
        string[] lines = text.Split('\n');
        int fit = (int) (viewHeight / style.fontSize);
        if (lines.Length > fit) {
          text = string.Join("\n", lines, 0, fit);
        }
      }
      drawn.Add(text);
    }
  }
}
