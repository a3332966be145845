/*
 * Keeps a player life count that starts at 10; each call to touched() lowers it by one.
 */
using UnityEngine;

public class MisionObject  {

	private int misionType;
	private int numberZombies;

	private int playerLife=10;

	public MisionObject(int misionType, int numberZombies) {
	}


	public void touched() {
		playerLife--;
	}

	public void zombieKilled() {

	}

	public void timeOut() {

	}

	private void checkLife() {

	}

	private void playerKilled() {

	}
}
