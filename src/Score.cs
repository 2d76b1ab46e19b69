/*
 * Counts triggers tagged "ponto" into the static num and shows the count in tempo. Salvar stores
 * num under "BestScore" only when it is higher than the saved value. Awake zeroes num unless
 * presente is set and then clears presente, so a score carries over only one reload.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

    public Text tempo;

    public static int num;
    public static bool presente;

    void Awake()
    {
        if(!presente)
            num = 0;
        presente = false;
        tempo.text = "Best Score\n" + PlayerPrefs.GetInt("BestScore", 0);
    }

    public void Iniciar()
    {
        tempo.text = "Score \n" +num.ToString(); 
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.CompareTag("ponto"))
        {
            num++;
            tempo.text = "Score \n" +num.ToString(); 
        }
    }

    public void Salvar()
    {
        if (PlayerPrefs.GetInt("BestScore", 0) < num)
            PlayerPrefs.SetInt("BestScore", num);
    }
}
