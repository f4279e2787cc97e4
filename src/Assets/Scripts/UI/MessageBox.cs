/*
 * Draws a modal box with Unity's immediate-mode GUI: a framed message area and one button, plus an
 * optional header and story. Sizes pass through UnityMain.ConvertX/ConvertY, and the button either
 * clears UnityMain.messageBox or, for an ending box, loads the "Status" scene.
 */
using UnityEngine;

public class MessageBox {

	public float left;
	public float top;
	public float height;
	public float width;
	public string message;
	public bool ending;
	public string header = string.Empty;
	public string story = string.Empty;
	
	public MessageBox (int left, int top, int width, int height, string message) {
		this.left = left;
		this.top = top;
		this.width = width;
		this.height = height;
		this.message = message;
	}

	/// <summary>
	/// Default placement, for example a box 40 wide and 15 high at (30, 30).
	/// </summary>
	public MessageBox (string message) {
		this.left = 30;
		this.top = 30;
		this.width = 40;
		this.height = 15;
		this.message = message;
	}

	public MessageBox (string header, string story, bool ending) {
		this.ending = ending;
		this.header = header;
		this.story = story;
		this.left = 10;
		this.top = 10;
		this.width = 80;
		this.height = 55;
		this.message = string.Empty;
	}

	/// <summary>
	/// Must run inside OnGUI each frame, because GUI.Button reports a click only during that
	/// frame's event pass.
	/// </summary>
	public void Display () {
		string buttonText = "Ok";
		if (ending) {
			buttonText = "GAME OVER";
		}

		GUI.Box(new Rect(UnityMain.ConvertX(left), UnityMain.ConvertY(top), UnityMain.ConvertX(width), UnityMain.ConvertY(height)), string.Empty, UnityMain.windowstyle);
		GUI.TextArea (new Rect(UnityMain.ConvertX(left), UnityMain.ConvertY(top), UnityMain.ConvertX(width), UnityMain.ConvertY(height - 10)), message, UnityMain.messageBoxStyle);
		// The button is 20 wide, so left + width/2 - 10 centres it: for the default box it spans
		// 40 to 60.
		if (GUI.Button (new Rect(UnityMain.ConvertX(left + (width / 2) - 10), UnityMain.ConvertY(top + height - 7.5f), UnityMain.ConvertX(20f), UnityMain.ConvertY(5f)), buttonText, UnityMain.buttonStyle)) {
			if (!ending) {
				UnityMain.messageBox = null;
			} else {
				Application.LoadLevel("Status");
			}
		}
		// The header fills the top 7.5 units and the story the next 37.5, so in an 80x55 story box
		// the text ends at top + 45, above the button at top + 47.5.
		if (header != string.Empty) {
			GUI.TextArea (new Rect(UnityMain.ConvertX(left), UnityMain.ConvertY(top), UnityMain.ConvertX(width), UnityMain.ConvertY(7.5f)), header, UnityMain.headerStyle);
			GUI.TextArea (new Rect(UnityMain.ConvertX(left), UnityMain.ConvertY(top + 7.5f), UnityMain.ConvertX(width), UnityMain.ConvertY(37.5f)), story, UnityMain.storyStyle);
		}
	}
}
