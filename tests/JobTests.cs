/*
 * Plays typed input through the example host and checks its last printed line. Play swaps the
 * console's input and output, then runs the program's entry point. Program clears the scene and
 * timers at its start, so each Play begins with a fresh scene, but Time.time keeps adding up
 * across calls.
 */
using UnityEngine;
using Xunit;

public class JobTests
{
    static void Play(string input, string lastLine)
    {
        StringWriter output = new();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        typeof(Program).Assembly.EntryPoint.Invoke(null, new[] { new string[0] });
        // [^2] is the last printed line, because WriteLine ends the output with a newline and
        // Split leaves an empty string after it.
        Assert.Contains(lastLine, output.ToString().Split('\n')[^2]);
    }

    [Fact]
    public void Runs()
    {
        // After one frame moving right, the velocity of 5.5 times the deltaTime of 0.02 gives 0.11
        // of travel.
        Play("right", "(0.11, 0.00) (5.50, 0.00)");
        Play("left", "(-0.11, 0.00) (-5.50, 0.00)");
    }

    [Fact]
    public void JumpsFromGround()
    {
        Play("up", "(0.00, 0.00) True");
        Play("OnCollisionEnter2D ground up", "(0.00, 15.00) True");
    }

    [Fact]
    public void JumpsHigherFromOhGround()
    {
        Play("OnCollisionEnter2D ohground up", "(0.00, 55.00) True");
        Play("OnCollisionEnter2D ohground OnCollisionExit2D ohground OnTriggerEnter2D orr up", "(0.00, 15.00) True");
    }

    [Fact]
    public void JumpsInsideOrr()
    {
        Play("OnTriggerEnter2D orr up", "(0.00, 15.00) True");
        Play("OnTriggerEnter2D orr OnTriggerExit2D orr up", "(0.00, 0.00) True");
    }

    [Fact]
    public void FiresBullets()
    {
        Play(new string('\n', 60), "bullets 2");
        // The first has flown 1.2 s from (3, 4) at (10.61, -10.61).
        Assert.Equal("(15.73, -8.73)", $"{(Vector2)Engine.scene.Find(obj => obj.name == "bullet").transform.position}");
        Play(new string('\n', 170), "bullets 4");
        Play(new string('\n', 180), "bullets 3");
    }

    [Fact]
    public void SpawnerKnocksBackPlayer() => Play("OnCollisionEnter2D spawner", "(30.00, 0.00) False");

    [Fact]
    public void CameraFollowsPlayer() => Play("OnCollisionEnter2D ohground up\n\n\n\n", "camera (0.00, 0.66)");
}
