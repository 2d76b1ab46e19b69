/*
 * Moves the plane down at velCair and sideways by a smoothed tilt value, and tilts its model to
 * match. Iniciar turns tilt input on and sets the static iniciou, which survives scene reloads, so
 * on the next load Awake presses play by itself. Iniciar also schedules speed increases.
 */
using UnityEngine;
using UnityEngine.UI;

public class Aviao : MonoBehaviour {
    public Transform rotacionar;
    public Vector3 rotDir, rotEsq;
    public bool input;
    public Button play;
    public static bool iniciou;
    float offset;
    public float velCair=1f, velLado=1f;
    public float tempoAumentar = 20f, valorAumentar = 0.1f;
	// Use this for initialization
    void Awake()
    {
        if (iniciou)
        {
            play.onClick.Invoke();
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    void AumentarVelocidade()
    {
        velCair += valorAumentar;
        velLado += valorAumentar;
    }
	// Update is called once per frame
	void Update () {
        float off = Input.acceleration.x;
        if (!input)
        {
           
            off = 0;
        }
        transform.position += (Vector3.right * offset*velLado + Vector3.down*velCair)  * Time.deltaTime;

        if (offset < 0)
        {
            // For an offset from -1 up to 0, 1+offset is the blend toward zero. For example, an
            // offset of -0.25 gives 0.75, which leaves a quarter of rotEsq.
            rotacionar.eulerAngles = Vector3.Lerp(rotEsq, Vector3.zero, 1 + offset);
        }
        else if (offset > 0)
        {
            rotacionar.eulerAngles = Vector3.Lerp(Vector3.zero, rotDir, offset);
        }
        else
            rotacionar.eulerAngles = Vector3.zero;
        
        // Tilt is added to offset instead of replacing it, so the plane eases sideways. With input
        // off, offset keeps its last value. Movement and rotation above use the offset from the
        // previous frame.
        offset += (off*5f) * Time.deltaTime;
        offset = Mathf.Clamp(offset, -1, 1); 
	}

    public void Iniciar() { 
        input = iniciou = true;
        // The first increase comes after one interval. With the defaults, both speeds gain 0.1
        // every 20 seconds.
        InvokeRepeating("AumentarVelocidade", tempoAumentar, tempoAumentar);
    }
}
