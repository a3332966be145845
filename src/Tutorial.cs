using UnityEngine;

/// <summary>
/// The tutorial level's controller: each hint, when touched, sends "quitarInformer" here with its
/// number (or with none), and that hint is removed.
/// </summary>
public class Tutorial : MonoBehaviour {

	// The hints in the order of their numbers; the one sent with no number is the first, 0.
	public GameObject[] informers;

	void quitarInformer () {
		quitarInformer (0);
	}

	void quitarInformer (int informer) {
		informers [informer].SetActive (false);
	}
}
