using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds an opaque colour from the three slider values each frame; sliders should range 0..1.
/// </summary>
public class ColorPickerBySliders: MonoBehaviour
{
    public Color color;

    // sliders for each RGB color
    public Slider redSlider;
	public Slider greenSlider;
	public Slider blueSlider;
	

    public void Update()
    {
        // assign the color using sliders
        color = new Color(redSlider.value, greenSlider.value, blueSlider.value);
    }
}
