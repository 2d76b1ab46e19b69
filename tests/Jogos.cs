/*
 * xUnit tests that load the Cena scene and drive it frame by frame. xUnit builds a new Jogos for
 * each test, so the constructor reloads the level and resets the static flags, but PlayerPrefs and
 * Time.time carry over from earlier tests. Quadros runs n frames of 1/60 s. Bater drops a tagged
 * unit collider on the aviao and runs one frame so OnTriggerEnter fires.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Jogos
{
    public Jogos()
    {
        Application.levels = new() { Cena.Carregar };
        Aviao.iniciou = Score.presente = false;
        Input.acceleration = Vector3.right;
        Application.LoadLevel(0);
    }

    static string Texto => Cena.score.tempo.text;

    static void Quadros(int n) => Enumerable.Range(0, n).ToList().ForEach(i => Application.Frame(1f / 60));

    static void Bater(string tag)
    {
        new GameObject { tag = tag }.AddComponent<Collider>().transform.position = Cena.aviao.transform.position;
        Quadros(1);
    }

    [Fact]
    public void MenuVooCameraAreasETracejado()
    {
        var aviao = Cena.aviao;
        Quadros(60);
        Assert.Equal(0f, aviao.transform.position.x);
        Cena.play.onClick.Invoke();
        // 9000 frames are 150 simulated seconds; Skip(1) drops the collider on objeto, which is
        // created first.
        var tipos = Enumerable.Range(0, 9000).SelectMany(i =>
        {
            Quadros(1);
            return Object.FindObjectsOfType<Collider>().Skip(1).Select(c => c.gameObject.tag);
        }).Distinct().Count();
        var y = aviao.transform.position.y;
        var areas = Object.FindObjectsOfType<Collider>().Skip(1).Select(c => c.transform.position.y).ToArray();
        // Expects exactly two tags ever seen, two live areas now, and 20 units between them.
        Assert.Equal((2, 2, 20f), (tipos, areas.Length, areas[0] - areas[1]));
        Assert.InRange(areas[1], y - 20, y);
        Assert.True(aviao.transform.position.x > 0 && aviao.rotacionar.eulerAngles.z < 0);
        Assert.Equal(5.7f, aviao.velLado, 3);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(y, Object.FindObjectsOfType<Seguir>()[0].transform.position.y);
        var trail = Object.FindObjectsOfType<TrailRenderer>()[0];
        // The trail's texture scale must equal its bounds height, and its offset must be -2.5 per
        // second of Time.time.
        Assert.Equal((trail.bounds.size.y, -Time.time * 2.5f), (trail.material.mainTextureScale.x, trail.material.mainTextureOffset.x));
    }

    [Fact]
    public void PontoEBatida()
    {
        PlayerPrefs.SetInt("BestScore", 5);
        Cena.play.onClick.Invoke();
        Bater("ponto");
        Assert.Equal("Score \n1", Texto);
        Bater("Untagged");
        Assert.False(Cena.aviao.enabled || Cena.aviao.rotacionar.gameObject.activeSelf);
        var efeito = Object.FindObjectsOfType<Rigidbody>().Single();
        Assert.Equal((Vector3.up * 2f, Vector3.one * 150f), (efeito.velocity, efeito.angularVelocity));
        Assert.Equal(5, PlayerPrefs.GetInt("BestScore", 0));
        Quadros(130);
        Assert.Equal("Score \n0", Texto);
    }

    [Fact]
    public void ContinuarComAnuncio()
    {
        PlayerPrefs.SetInt("BestScore", 0);
        // True when a crash at that score ended with the score kept, either via continuar or with
        // no continuar shown and the text not reset to 0.
        var ofertas = new[] { 10, 10, 11, 11, 0 }.Select(pontos =>
        {
            Cena.play.onClick.Invoke();
            Score.num = pontos;
            Bater("Untagged");
            Quadros(130);
            if (!Cena.continuar.gameObject.activeSelf)
                return Texto != "Score \n0";
            Cena.continuar.onClick.Invoke();
            Assert.Equal("Best Score\n11", Texto);
            Cena.play.onClick.Invoke();
            return Texto == "Score \n11";
        }).ToList();
        // Scores 10 and 0 must not keep their score, and of the two runs at 11 exactly one must.
        Assert.False(ofertas[0] || ofertas[1] || ofertas[4]);
        Assert.NotEqual(ofertas[2], ofertas[3]);
    }
}
