/*
 * Checks player movement: walking at a fixed speed, with opposite keys cancelling and diagonals
 * normalised, and the axis-driven movment script. It also checks a jump that cannot repeat while
 * held on the ground, heavier gravity when falling or when Space is let go, and damping of spin.
 * At 1/60 s per frame, 60 frames make one second.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : EngineTest
{
    // A player standing on a wide ground whose top is at y = 0
    static PlayerMovement Player()
    {
        GameObject ground = new GameObject("Ground") { layer = 8 };
        ground.AddComponent<BoxCollider>();
        // The unit box scaled to 50 x 1 x 50 and centred at y = -0.5 spans y from -1 to 0.
        ground.transform.position = new Vector3(0, -0.5f, 0);
        ground.transform.localScale = new Vector3(50, 1, 50);
        PlayerMovement player = Add<PlayerMovement>("Player");
        player.gameObject.AddComponent<Rigidbody>();
        player.gameObject.AddComponent<Animator>();
        player.groundCheck = new GameObject("GroundCheck").transform;
        player.groundCheck.parent = player.transform;
        // The mask has only bit 8 set, matching the ground's layer.
        player.groundLayer = 1 << 8;
        return player;
    }

    /// <summary>
    /// W alone covers 5 units in 60 frames, a speed of 5 per second; with W and D each axis gets 5
    /// / √2 = 3.5355, and A with D cancel to leave W's 5.
    /// </summary>
    [Theory]
    [InlineData(0f, 5f, KeyCode.W)]
    [InlineData(0f, 0f, KeyCode.W, KeyCode.S)]
    [InlineData(0f, 5f, KeyCode.W, KeyCode.A, KeyCode.D)]
    [InlineData(3.5355f, 3.5355f, KeyCode.W, KeyCode.D)]
    public void WalkMovesByMoveSpeedOppositeKeysCancelDiagonalIsNormalised(float x, float z, params KeyCode[] keys)
    {
        PlayerMovement player = Player();
        Run(60, keys);
        Assert.Equal(x, player.transform.position.x, 3);
        Assert.Equal(0f, player.transform.position.y);
        Assert.Equal(z, player.transform.position.z, 3);
    }

    /// <summary>
    /// Unlike PlayerMovement, movment stays put when A and D are held along with W.
    /// </summary>
    [Theory]
    [InlineData(0f, 0f, KeyCode.W, KeyCode.A, KeyCode.D)]
    [InlineData(3.5355f, 3.5355f, KeyCode.W, KeyCode.D)]
    public void WalkByAxesStopsWhenOppositeKeysAreHeld(float x, float z, params KeyCode[] keys)
    {
        movment mover = Add<movment>();
        Run(60, keys);
        Assert.Equal(x, mover.transform.position.x, 3);
        Assert.Equal(z, mover.transform.position.z, 3);
    }

    [Fact]
    public void JumpRisesOnceAndLandsGrounded()
    {
        PlayerMovement player = Player();
        Animator animator = player.GetComponent<Animator>();
        Run(2);
        Time.timeScale = 0; // held on the ground: only touching something allows another jump
        Run(1, KeyCode.Space);
        // The jump sets an upward velocity of exactly 8.
        Assert.Equal(8f, player.rb.linearVelocity.y);
        Assert.True(animator.parameters["Jump"]);
        Run(1);
        Run(1, KeyCode.Space);
        Assert.True(player.isGrounded);
        // "Jumping!" is logged once although Space was pressed twice.
        Assert.Single(log.ToString().Split("\n"), line => line == "Jumping!");
        Time.timeScale = 1;
        // With time running again, two seconds bring the player down to rest on the ground's top.
        Run(120);
        Assert.Equal(0f, player.transform.position.y);
        Assert.True(player.isGrounded && animator.parameters["IsGrounded"]);
    }

    // Highest point and frames from it to the ground, for a jump with Space held for some frames
    static (float peak, int fall) Jump(PlayerMovement player, int held)
    {
        float peak = 0;
        int frames = 0, top = 0;
        Run(2);
        // The loop ends once the player has risen and come back to y = 0, or after 300 frames.
        for (; frames < 300 && (peak == 0 || player.transform.position.y > 0); frames++)
        {
            // With held = 0, Space is down only on the first frame.
            Run(1, frames <= held ? new[] { KeyCode.Space } : new KeyCode[0]);
            if (player.transform.position.y > peak)
            {
                peak = player.transform.position.y;
                top = frames;
            }
        }
        // fall counts the frames from the highest point to the ground.
        return (peak, frames - top);
    }

    [Fact]
    public void GravityPullsHarderWhenFallingOrWhenJumpIsLetGoWhileRising()
    {
        PlayerMovement player = Player();
        var held = Jump(player, 60);
        // The second jump starts where the first one landed.
        var released = Jump(player, 0);
        // With v = 8 and g = 9.81, v² / 2g = 64 / 19.62 = 3.26, inside this range.
        Assert.InRange(held.peak, 3f, 3.4f); // plain gravity while Space is held and rising
        Assert.InRange(released.peak, 0.4f, 1f);
        Assert.True(held.fall < 20); // plain gravity would take some 48 frames from 3.2 m
    }

    [Fact]
    public void SteadySpinDampsAngularVelocity()
    {
        Rigidbody body = Add<Rigidbody>();
        body.gameObject.AddComponent<physics>();
        body.angularVelocity = new Vector3(10, 0, 0);
        Run(120);
        // The spin of 10 is reduced, but not stopped, after two seconds.
        Assert.InRange(body.angularVelocity.x, 0.01f, 5f);
    }
}
