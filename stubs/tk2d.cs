// Stand-in for 2D Toolkit's sprite and text mesh: their colour and text only, nothing is drawn.
using UnityEngine;

public class tk2dSprite : Component {
	public Color color = new Color(1, 1, 1, 1);
}

public class tk2dTextMesh : Component {
	public string text;
	public Color color = new Color(1, 1, 1, 1);
}
