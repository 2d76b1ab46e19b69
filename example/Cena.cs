// The start, doing the engine's part: builds the scene, delivers taps and tilt, runs frames.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Cena
{
    public static Aviao aviao;
    public static Score score;
    /// <summary>
    /// Held so Main can deliver taps by invoking their onClick events directly.
    /// </summary>
    public static Button play, continuar;

    public static void Carregar()
    {
        var objeto = new GameObject();
        // This Collider makes the frame loop deliver OnTriggerEnter to every MonoBehaviour on
        // objeto, Colisor included.
        objeto.AddComponent<Collider>();
        score = objeto.AddComponent<Score>();
        score.tempo = new GameObject().AddComponent<Text>();
        aviao = objeto.AddComponent<Aviao>();
        aviao.rotacionar = new GameObject().transform;
        aviao.rotDir = new(0, 0, -30);
        aviao.rotEsq = new(0, 0, 30);
        aviao.velCair = aviao.velLado = 5;
        play = aviao.play = new GameObject().AddComponent<Button>();
        var colisor = objeto.AddComponent<Colisor>();
        colisor.aviao = aviao;
        colisor.score = score;
        colisor.modelo = aviao.rotacionar.gameObject;
        (colisor.efeito = Molde()).AddComponent<Rigidbody>();
        colisor.presente = Molde();
        // The continuar button sits on an inactive Molde, so Main ignores the continuar command
        // until something activates it.
        continuar = (colisor.continuar = Molde()).AddComponent<Button>();
        objeto.AddComponent<Tracejado>().trail = objeto.AddComponent<TrailRenderer>();
        var ads = objeto.AddComponent<Ads>();
        ads.onAds = new();
        ads.onAds.AddListener(colisor.Reiniciar);

        var camera = new GameObject();
        camera.AddComponent<Seguir>().alvo = objeto.transform;
        var gerar = camera.AddComponent<GerarAreas>();
        gerar.menu = true;
        gerar.AreaMenu = Molde();
        gerar.areas = new[] { Molde(), Molde("ponto") };
        // Overlap compares half-widths, so against the 1-wide collider on objeto these areas touch
        // when the x gap is under 1.5 and under 10.5.
        gerar.areas[0].AddComponent<Collider>().size = new(2, 1, 1);
        gerar.areas[1].AddComponent<Collider>().size = new(20, 1, 1);

        play.onClick.AddListener(aviao.Iniciar);
        play.onClick.AddListener(gerar.Iniciar);
        play.onClick.AddListener(score.Iniciar);
        continuar.onClick.AddListener(ads.ShowRewardedAd);
    }

    /// <summary>
    /// Templates start inactive, so FindObjectsOfType skips them: they get no Update and no
    /// collisions.
    /// </summary>
    static GameObject Molde(string tag = "Untagged")
    {
        var molde = new GameObject { tag = tag };
        molde.SetActive(false);
        return molde;
    }

    public static void Main()
    {
        // LoadLevel(0) clears all objects, runs Carregar, then sends Awake and Start.
        Application.levels.Add(Carregar);
        Application.LoadLevel(0);
        // Each input line is one command; the loop ends at end of input.
        for (string linha; (linha = Console.ReadLine()) != null;)
        {
            if (linha == "play")
                play.onClick.Invoke();
            else if (linha != "continuar")
            {
                // InvariantCulture reads '.' as the decimal point; an unparsable line such as
                // "abc" gives tilt 0.
                float.TryParse(linha, CultureInfo.InvariantCulture, out float inclinacao);
                Input.acceleration = new(inclinacao, 0, 0);
                // Only tilt lines advance time: 60 frames of 1/60 s make one second.
                for (int i = 0; i < 60; i++)
                    Application.Frame(1f / 60);
            }
            else if (continuar.gameObject.activeSelf)
                continuar.onClick.Invoke();
            var p = aviao.transform.position;
            // Newlines in the score text become spaces, so "Score \n1" prints as "Score  1".
            Console.WriteLine($"{p.x:0.00} {p.y:0.00} {score.tempo.text.Replace('\n', ' ')}");
        }
    }
}
