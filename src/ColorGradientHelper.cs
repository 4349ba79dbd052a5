/*
 * Blends between neighbouring colours of an ordered array for a position from 0 to 1, splitting
 * the range into equal segments between consecutive colours and mixing every channel, alpha
 * included, linearly.
 */
using UnityEngine;

public class ColorGradientHelper {
	
	public static Color CalculateColor(Color[] colors, float percent) {
		// Any percent at or above 1 returns the last colour. The array must hold at least one
		// element, or indexing the last element throws.
		if (percent >= 1.0f) {
			return colors[colors.Length-1];
		}
		
		// Width of one segment; with 3 colours it is 0.5. With a single colour the float division
		// gives infinity, the floor index becomes 0, and the check below returns colors[0].
		float singleColorPercent = 1.0f / (colors.Length - 1);
		
		//Find Color Floor
		int floorColorIndex = (int)(percent / singleColorPercent);
		
		// Example: 3 colours and percent 0.75 give floor index 1, critical point 0.5 and mix 0.5,
		// an even blend of colors[1] and colors[2]. A negative percent truncates to index 0 and
		// gets a negative mix weight.
		if (floorColorIndex >= colors.Length -1) {
			return colors[colors.Length-1];
		}
		
		float floorColorCriticalPoint = singleColorPercent * floorColorIndex;
		
		//Mix colors
		float mixColorPercent = (percent - floorColorCriticalPoint) / singleColorPercent;
		
		Color firstColor = colors[floorColorIndex];
		Color secondColor = colors[floorColorIndex+1];
		
		float firstColorPercentage = (1.0f - mixColorPercent);
		
		float mixR = firstColor.r * firstColorPercentage + secondColor.r * mixColorPercent;
		float mixG = firstColor.g * firstColorPercentage + secondColor.g * mixColorPercent;
		float mixB = firstColor.b * firstColorPercentage + secondColor.b * mixColorPercent;
		float mixA = firstColor.a * firstColorPercentage + secondColor.a * mixColorPercent;
		return new Color(mixR, mixG, mixB, mixA);
	}
}
