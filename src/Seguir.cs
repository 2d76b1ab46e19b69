using UnityEngine;

public class Seguir : MonoBehaviour {
    public Transform alvo;
    Vector3 v;

	// Update is called once per frame
	void LateUpdate () {
        v = transform.position;
        v.y = alvo.position.y;
        transform.position = v;
	}
}
