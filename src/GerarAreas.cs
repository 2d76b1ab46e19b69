/*
 * Spawns level areas below this object. Each new area goes disUltimo below the newest one, and a
 * new area spawns once this object is lower than the newest. Menu mode repeats AreaMenu, and
 * Iniciar switches to random areas from the next spawn on.
 */
using UnityEngine;
using System.Collections.Generic;

public class GerarAreas : MonoBehaviour
{
    public bool menu;
    public GameObject AreaMenu;
    public GameObject[] areas;
    bool instancia;
    public float disUltimo = 20f;
    List<GameObject> areasAtuais = new List<GameObject>(3);
	// Use this for initialization
    void Start()
    {
        if (!menu)
        {
            instanciar(Sortear());
        }
        else
        {
            instanciarMenu();
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (areasAtuais.Count > 0)
        {
            Vector3 ultimoPos = areasAtuais[areasAtuais.Count - 1].transform.position;
            // Each spawn sets instancia back to true, and clearing it here means a spawn is
            // started only once.
            if (ultimoPos.y > transform.position.y && instancia)
            {
                instancia = false;
                if (!menu)
                {
                    instanciar(Sortear());
                }
                else
                {
                    instanciarMenu();
                }
            }
        }
	}

    int Sortear()
    {
        
        // The integer Random.Range excludes its maximum, so any result is an index within areas.
        return Random.Range(0, areas.Length);
    }

    void instanciar(int id)
    {
        
        Vector3 pos = transform.position;

        if (areasAtuais.Count > 0)
        {
            // With the newest area at y = -40 and disUltimo at 20, the next goes at y = -60. The
            // first area goes disUltimo below this object.
            pos.y = areasAtuais[areasAtuais.Count - 1].transform.position.y - disUltimo;
        }
        else
            pos.y -= disUltimo;

        // The oldest area is destroyed when two already exist, so at most two are alive after the
        // add.
        if (areasAtuais.Count > 1)
        {
            GameObject temp = areasAtuais[0];
            areasAtuais.RemoveAt(0);
            Destroy(temp);
        }



       GameObject go =  Instantiate(areas[id], pos, Quaternion.identity) as GameObject; 


       areasAtuais.Add(go);
       
       
       instancia = true;
        
    }


    /// <summary>
    /// Uses the same placement and pruning as instanciar, but it always spawns AreaMenu.
    /// </summary>
    void instanciarMenu()
    {

        Vector3 pos = transform.position;

        if (areasAtuais.Count > 0)
        {
            pos.y = areasAtuais[areasAtuais.Count - 1].transform.position.y - disUltimo;
        }
        else
            pos.y -= disUltimo;

        if (areasAtuais.Count > 1)
        {
            GameObject temp = areasAtuais[0];
            areasAtuais.RemoveAt(0);
            Destroy(temp);
        }



       GameObject go =  Instantiate(AreaMenu, pos, Quaternion.identity) as GameObject; 


       areasAtuais.Add(go);
       
       
       instancia = true;
        
    }

    public void Iniciar()
    {
        menu = false;
    }
}
