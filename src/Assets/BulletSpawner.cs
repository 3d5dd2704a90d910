/*
 * Fires a bullet from this object's position on a fixed timer, using a coroutine that Start
 * launches once and that loops forever, and removes any Player-tagged object that collides with
 * the spawner itself.
 */
using UnityEngine;
using System.Collections;

public class BulletSpawner : MonoBehaviour
{
    public GameObject bulletPrefab;
    public float spawnRate = 1.0f; 
    public float bulletSpeed = 15.0f;
    public float bulletLifetime = 3.5f; 
    public float knockbackForce = 30f; 

    void Start()
    {
        StartCoroutine(SpawnBullets());
    }

    IEnumerator SpawnBullets()
    {
        while (true)
        {
            GameObject bullet = Instantiate(bulletPrefab, transform.position, Quaternion.identity);
            
            // Normalizing (1,-1) gives about (0.707,-0.707), so with bulletSpeed 15 each bullet
            // moves roughly 10.6 units right and 10.6 units down per second.
            Vector3 direction = new Vector3(1, -1, 0).normalized; 
            bullet.GetComponent<Rigidbody2D>().velocity = direction * bulletSpeed;
            Destroy(bullet, bulletLifetime);
            // spawnRate is the delay in seconds between bullets, not a count of bullets per
            // second.
            yield return new WaitForSeconds(spawnRate);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player")) 
        {
            Rigidbody2D playerRb = collision.gameObject.GetComponent<Rigidbody2D>();
            if (playerRb != null)
            {
                Vector2 knockbackDirection = new Vector2(1, 0).normalized; 
                playerRb.AddForce(knockbackDirection * knockbackForce, ForceMode2D.Impulse);
            }
            Destroy(collision.gameObject);
        }
    }
}
