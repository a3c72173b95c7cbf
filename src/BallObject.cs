using UnityEngine;

public class BallObject : MonoBehaviour {

	public Transform ParentTransform; // Quem segura a bola (a mão do goleiro).
	public bool FollowParent; // Se a bola segue quem a segura.

	void Update () {
		if (FollowParent) { // Caso esteja presa na mão do goleiro...
			transform.position = ParentTransform.position; // ... fica na mão...
			GetComponent<Rigidbody> ().velocity = Vector3.zero; // ... e parada.
		}
	}
}
