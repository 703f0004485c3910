// The host's part, in Unity's place: builds the scene and runs its frames.
using System;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    public GameObject ball = new(), cam = new(), pickups = new();
    public Rigidbody rb;
    PlayerControler player;

    public Scene()
    {
        ball.transform.position = new(0, 0.5f, 0);
        rb = ball.AddComponent<Rigidbody>();
        player = ball.AddComponent<PlayerControler>();
        player.speed = 10;
        player.jump = 30;
        player.pickups = pickups;
        player.pickSoundObj = Sound();
        player.fallSoundObj = Sound();
        player.jumpSoundObj = Sound();
        player.Counttext = new();
        player.Wintext = new();
        player.Restarttext = new();
        cam.transform.position = new(0, 10, -10);
        cam.AddComponent<camController>().player = ball;
        // Twelve pickups sit on a circle of radius 4 at height 0.5, one every 30 degrees: for a =
        // 3 the angle is π/2, which gives (0, 0.5, 4).
        for (float a = 0; a < 12; a++)
        {
            GameObject pickup = new() { tag = "Pickup" };
            pickup.AddComponent<Collider>();
            pickup.AddComponent<RollACube>();
            pickup.transform.position = new(4 * MathF.Cos(a * MathF.PI / 6), 0.5f, 4 * MathF.Sin(a * MathF.PI / 6));
            pickup.transform.SetParent(pickups.transform);
        }
        // Start goes to every component of ball and cam that declares it, once all the player's
        // fields above are set.
        ball.SendMessage("Start");
        cam.SendMessage("Start");
    }

    static GameObject Sound() => new GameObject().AddComponent<AudioSource>().gameObject;

    static int Plays(GameObject sound) => sound.GetComponent<AudioSource>().plays;

    public string Run(int frames, float tiltX, float tiltY, params string[] touchPhases)
    {
        Input.acceleration = new(tiltX, tiltY, 0);
        // The touch list stays the same for every frame of this call; a phase name that is not a
        // TouchPhase member makes Enum.Parse throw.
        Input.touches = Array.ConvertAll(touchPhases, p => new Touch { phase = Enum.Parse<TouchPhase>(p) });
        Transform t = ball.transform;
        // Each frame runs FixedUpdate, then gravity and movement, then the floor and pickup
        // checks, then Update, so the camera's LateUpdate sees the ball's final position.
        for (int i = 0; i < frames; i++)
        {
            ball.SendMessage("FixedUpdate");
            // Gravity takes 9.81 × 0.02 = 0.1962 from the vertical speed each frame.
            rb.velocity.y -= 9.81f * Time.deltaTime;
            t.position = t.position + rb.velocity * Time.deltaTime;
            // The floor holds only within 10 of the centre on x and z and while y is above 0;
            // otherwise the ball keeps falling.
            if (t.position.y < 0.5f && t.position.y > 0 && Math.Abs(t.position.x) <= 10 && Math.Abs(t.position.z) <= 10)
            {
                t.position.y = 0.5f;
                rb.velocity.y = 0;
            }
            foreach (Transform pickup in pickups.transform)
            {
                Vector3 d = pickup.position - t.position;
                // A squared distance under 1 means the centres are less than 1 apart; inactive
                // pickups are skipped.
                if (pickup.gameObject.activeSelf && d.x * d.x + d.y * d.y + d.z * d.z < 1) ball.SendMessage("OnTriggerEnter", pickup.GetComponent<Collider>());
            }
            ball.SendMessage("Update");
            foreach (Transform pickup in pickups.transform)
                if (pickup.gameObject.activeSelf) pickup.gameObject.SendMessage("Update");
            cam.SendMessage("LateUpdate");
        }
        return $"{t.position} {cam.transform.position} {player.Counttext.text}|{player.Wintext.text}|{player.Restarttext.text}"
            + $" pick {Plays(player.pickSoundObj)} fall {Plays(player.fallSoundObj)} jump {Plays(player.jumpSoundObj)}";
    }

    public static void Main()
    {
        Scene scene = new();
        // Each input line holds frames, tilt x, tilt y and any touch phases; the same Scene
        // carries over from line to line.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            string[] w = line.Split();
            Console.WriteLine(scene.Run(int.Parse(w[0]), float.Parse(w[1]), float.Parse(w[2]), w[3..]));
        }
    }
}
