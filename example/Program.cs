// The example host: builds the scene in code and plays one frame a typed line.
using UnityEngine;

// Both lists are static and the tests run this entry point repeatedly, so they are emptied first;
// every GameObject constructor then adds itself to the scene again.
Engine.scene.Clear();
Engine.timers.Clear();
GameObject player = new("player") { tag = "Player" };
Rigidbody2D body = player.AddComponent<Rigidbody2D>();
player.AddComponent<PlayerMove>();
new GameObject("ground") { tag = "Ground" };
new GameObject("ohground") { layer = LayerMask.NameToLayer("ohGround") };
new GameObject("orr") { layer = LayerMask.NameToLayer("ORR") }.AddComponent<Collider2D>();
GameObject bullet = new("bullet");
bullet.AddComponent<Rigidbody2D>();
// Taken out of the scene, the bullet is only a template for Instantiate: it gets no messages, is
// not moved, and is not counted in the printed bullet total.
Engine.scene.Remove(bullet);
GameObject spawner = new("spawner");
spawner.transform.position = new(3, 4, 0);
spawner.AddComponent<BulletSpawner>().bulletPrefab = bullet;
GameObject camera = new("camera");
Camera.main = camera.AddComponent<Camera>();
camera.AddComponent<화면전환>().player = player;

for (string line; (line = Console.ReadLine()) != null;)
{
    string[] words = line.Split(' ');
    Input.horizontal = words.Contains("right") ? 1 : words.Contains("left") ? -1 : 0;
    Input.keysDown = words.Contains("up") ? [KeyCode.UpArrow] : [];
    Engine.RunFrame(() =>
    {
        for (int i = 1; i < words.Length; i++)
        {
            GameObject other = Engine.scene.Find(obj => obj.name == words[i]);
            // A word counts as a contact message only when it starts with On, and it applies to
            // the next word's object; in "OnCollisionEnter2D ground up", ground is reported and up
            // is only input.
            if (words[i - 1].StartsWith("On"))
            {
                Report(words[i - 1], player, other);
                Report(words[i - 1], other, player);
            }
        }
    });
    Console.WriteLine($"{Time.time:0.00}s player {(Vector2)player.transform.position} {body.velocity} {Engine.scene.Contains(player)}"
        + $", bullets {Engine.scene.Count(obj => obj.name == "bullet")}, camera {(Vector2)camera.transform.position}");
}

void Report(string message, GameObject receiver, GameObject other)
{
    receiver.SendMessage(message, message.StartsWith("OnCollision") ? new Collision2D(other) : other.GetComponent<Collider2D>());
}
