/*
 * Places an image and a text side by side, centered on x = 0 of their parent: image, then an
 * offset gap, then text. With text 100, image 40 and offset 10, the total is 150 and the start is
 * -75. The image goes to x -55 and the text to x -25.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class UICenterHelper
    {
		public static void CenterImageWithText(Image img, Text text, float offset)
		{
			float textWidth = text.preferredWidth;
			float imgWidth = img.preferredWidth;
			float totalWidth = textWidth + imgWidth + offset;
			float sttX = -totalWidth * 0.5f;
			Vector3 tmpPos = img.transform.localPosition;
			tmpPos.x = sttX + imgWidth * 0.5f;
			img.transform.localPosition = tmpPos;
			tmpPos = text.transform.localPosition;
			tmpPos.x = sttX + imgWidth + offset;
			text.transform.localPosition = tmpPos;
		}
    }
}
