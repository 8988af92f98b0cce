using UnityEngine;

public class Pentagram : MonoBehaviour {
    public GameObject rebeckah;

    public void createRebeckah()
    {
        // Named so that DissolveEnemie fades every part of it.
        GameObject enemy = Instantiate(rebeckah, transform.position, transform.rotation);
        enemy.name = "REBECAH";
    }
}
