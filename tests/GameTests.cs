/*
 * xUnit tests drive a new Scene for each test through Run and check the returned state string, the
 * ball's velocity and position, whether pickups are active, their rotation, and the camera
 * position.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Result prefix for a ball back at its start with score 0, ending just before the pick-sound
    /// count.
    /// </summary>
    const string Start = "(0.00, 0.50, 0.00) (0.00, 10.00, -10.00) Score: 0|| pick ";
    Scene s = new();

    [Fact]
    public void TiltRollsTheBall()
    {
        s.Run(1, 0.5f, 0.25f);
        Assert.Equal("(0.20, 0.00, 0.10)", s.rb.velocity.ToString());
    }

    [Fact]
    public void OnlyAHeldTouchJumpsAndOnlyFromTheFloor()
    {
        Assert.EndsWith("jump 0", s.Run(1, 0, 0, "Began"));
        // The first frame's FixedUpdate sees this nonzero vertical speed before Run's floor clamp
        // sets it to 0.
        s.rb.velocity.y = 1e-4f;
        Assert.EndsWith("jump 1", s.Run(5, 0, 0, "Stationary"));
        Assert.True(s.ball.transform.position.y > 1);
    }

    [Fact]
    public void OnlyAPickupScoresAndATouchDoesNotRestartBeforeWinning()
    {
        s.ball.SendMessage("OnTriggerEnter", new GameObject().AddComponent<Collider>());
        Assert.Contains("Score: 1|| pick 1", s.Run(40, 0.5f, 0));
        Assert.Contains("Score: 1|", s.Run(1, 0, 0, "Moved"));
    }

    [Fact]
    public void TwelvePickupsWinAndAHeldTouchRestarts()
    {
        foreach (Transform pickup in s.pickups.transform)
        {
            // Placing the ball on a pickup puts it within 1 unit of it, so that frame collects it.
            s.ball.transform.position = pickup.position;
            s.Run(1, 0, 0);
        }
        Assert.Contains("Score: 12|Njach|Tap to restart", s.Run(0, 0, 0));
        Assert.StartsWith(Start + "12", s.Run(1, 0, 0, "Moved"));
        Assert.All(s.pickups.transform.Cast<Transform>(), p => Assert.True(p.gameObject.activeSelf));
    }

    [Fact]
    public void AFallPlaysItsSoundOnceAndResetsAtMinusTwenty()
    {
        // Rolling along +x passes the pickup at (4, 0.5, 0), hence pick 1.
        Assert.Contains("|Ach jo| pick 1 fall 1", s.Run(80, 1, 0));
        Assert.StartsWith(Start + "1 fall 1", s.Run(130, 0, 0));
    }

    [Fact]
    public void PickupsSpin()
    {
        s.Run(10, 0, 0);
        // Ten frames give (0.3, 0.6, 0.9) of rotation per frame.
        Assert.Equal("(3.00, 6.00, 9.00)", s.pickups.transform.Cast<Transform>().First().eulerAngles.ToString());
    }

    [Fact]
    public void TheCameraFollowsButNotBelowTheFloor()
    {
        Assert.Contains("(0.22, 10.00, -10.00)", s.Run(10, 0.5f, 0));
        s.Run(110, 1, 0);
        Assert.True(s.cam.transform.position.y > 9.7f);
    }
}
