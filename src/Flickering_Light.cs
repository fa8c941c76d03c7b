using UnityEngine;

public class Flickering_Light : MonoBehaviour
{
    public float flickerSpeed = 60;
    public Light flickerLight;
    /// <summary>
    /// A 40-sample moving window of random values, starting at zero.
    /// </summary>
    private float[] smoothing = new float[40];
    // Start is called before the first frame update
    void Start()
    {
        for(int x = 0; x < smoothing.Length; x++) {
            smoothing[x] = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        //get last floats and average with new random
        float average = 0;
        // Intensity is 3 × the mean of the last 40 values, so it stays between 0 and 3. It starts
        // dark and ramps up over the first 40 frames.
        for (int i = 1; i < smoothing.Length; i++) {
            //shift all floats back one spot
            smoothing[i-1] = smoothing[i];
            //start averaging
            average += smoothing[i - 1];
        }
        //make new number random where
        smoothing[smoothing.Length - 1] = UnityEngine.Random.value;
        //average that in
        average += smoothing[smoothing.Length - 1];
        //average it all out based on light index length
        flickerLight.intensity = 3 * (average/smoothing.Length);
    }
}
