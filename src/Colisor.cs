/*
 * Ends the run when the plane's trigger touches an object tagged "Untagged". It saves the best
 * score, stops the plane, hides its model and launches a spinning debris effect. The static
 * tentativas counts deaths across reloads. Every second death with a score above 10 shows the gift
 * and continue objects; any other death reloads the scene after two seconds.
 */
using UnityEngine;

public class Colisor : MonoBehaviour {

    public Aviao aviao;

    public Score score;

    public GameObject modelo, efeito;

    public GameObject presente, continuar;

    bool colidiu;
    static int tentativas;

    void OnTriggerEnter(Collider col)
    {
        // colidiu stops further contacts from running Morrer again.
        if (!colidiu)
        {
            if (col.CompareTag("Untagged"))
            {
                Morrer();
            }

        }
    }

    void Morrer()
    {
        colidiu = true;
        tentativas++;
        score.Salvar();
        aviao.enabled = false;
        modelo.SetActive(false);
        GameObject parts = Instantiate(efeito, transform.position, transform.rotation) as GameObject;
        parts.GetComponent<Rigidbody>().velocity = Vector3.up * 2f;
        parts.GetComponent<Rigidbody>().AddTorque(Vector3.one * 150f);
        if (Score.num > 10 && tentativas%2==0)
        {
            presente.SetActive(true);
            continuar.SetActive(true);
        }
        else
            Invoke("Reiniciar", 2f);
    }

    public void Reiniciar()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
