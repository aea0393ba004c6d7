/*
 * Exercises the gameplay scene. Each test loads a level through Play, then drives it in one of two
 * ways: script lines handed to Host.Run, or direct calls on the scene's components. It advances
 * time with Host.Wait or Frames and then checks colliders, animator states, sounds, GameManager
 * counters and which objects remain. Several tests check one object at successive waits, so the
 * running sum of the waits gives the time by which each change must have happened.
 */
using System.Linq;
using Invector.vCamera;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class GamePlayTests : GameTest
{
    [Fact]
    public void AnAttackEnablesItsColliderAndRefusesOthersUntilItsStateEnds()
    {
        Play(1);
        var player = Find<CustomPlayerComtroller>();
        var animator = player.GetComponent<Animator>();
        // The kick turns collider 1 on at once and sets GM.isclicekd, the flag the punch attempt
        // below runs into.
        player.KickAnimation();
        Assert.True(player.colliders[1].enabled);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("kick"));
        Assert.True(GM.isclicekd);
        // A punch during the kick is refused: collider 0 stays off and the animator remains in
        // kick.
        player.PunchAnimation();
        Assert.False(player.colliders[0].enabled);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("kick"));
        // At 0.35 s the kick's collider is off yet GM.isclicekd still holds; only by 0.65 s has it
        // cleared, so the flag outlasts the collider.
        Host.Wait(0.35f);
        Assert.False(player.colliders[1].enabled);
        Assert.True(GM.isclicekd);
        Host.Wait(0.3f);
        Assert.False(GM.isclicekd);

        // The bat attack's collider 2 is on at 0.5 s and off again by 0.85 s, a later window than
        // the kick's.
        player.AttackhAnimation();
        Host.Wait(0.5f);
        Assert.True(player.colliders[2].enabled);
        Host.Wait(0.35f);
        Assert.False(player.colliders[2].enabled);
    }

    [Fact]
    public void AHitOpponentFliesScoresAndWhenAllAreDownThePlayerMovesOn()
    {
        var controls = Play(1).GamePlayControles;
        var opponent = Find<CharacterStuntManager>();
        // A single score of 500 makes the award traceable: coins, LevelScore and the score text
        // all read 500 below, as coins start at zero from the emptied PlayerPrefs.
        opponent.Scores = new float[] { 500 };
        var sounds = SoundManager.instance;
        Do("CustomPlayerComtroller.PuhAnimation", "touch Hand Opponent1.1");
        // The hit clears GM.isclicekd at once and plays one of the hit sounds on the second audio
        // source.
        Assert.False(GM.isclicekd);
        Assert.Contains(sounds.audioSource2.clip, sounds.hitSounds);
        Host.Wait(0.55f);
        var body = opponent.GetComponent<Rigidbody>();
        // By 0.55 s the opponent has been launched with velocity (0, 1000, 1000).
        Assert.Equal(new Vector3(0, 1000, 1000), body.velocity);

        // At 0.8 s the opponent is a ragdoll: animator off, body no longer kinematic, spine
        // collider on, the human camera shown instead of the player camera, the controls hidden
        // and one enemy counted.
        Host.Wait(0.25f);
        Assert.Equal(500, GM.GetCoins());
        Assert.Equal(500, GM.LevelScore);
        Assert.Equal("500", opponent.GetComponent<ScoreEffect>().ScoreText.text);
        Assert.False(opponent.animator.enabled);
        Assert.False(body.isKinematic);
        Assert.True(opponent.transform.Find("Spine").GetComponent<Collider>().enabled);
        Assert.True(opponent.HumanCamera.activeSelf);
        Assert.False(opponent.PlayerCamera.activeSelf);
        Assert.False(controls.activeSelf);
        Assert.Equal(1, GM.EnemyHited);

        // At 1.05 s time is slowed below 1 with the fly clip playing; by 2.05 s time is back to 1
        // and the player camera has returned.
        Host.Wait(0.25f);
        Assert.InRange(Time.timeScale, 0.5f, 0.99f);
        Assert.Same(opponent.FlyClipClip, opponent.CharactorSound.clip);
        Host.Wait(1);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(opponent.PlayerCamera.activeSelf);
        // Button X is held once the player stands at the opponent's destination, released by 2.65
        // s, and the controls only come back by 5.15 s.
        Assert.True(CrossPlatformInputManager.GetButton("X"));
        Assert.Equal(opponent.Destination.position, opponent.Player.position);
        Host.Wait(0.6f);
        Assert.False(CrossPlatformInputManager.GetButton("X"));
        Assert.False(controls.activeSelf);
        Host.Wait(2.5f);
        Assert.True(controls.activeSelf);
    }

    [Fact]
    public void OneSwingLaunchesOneOpponentTheBatSoundsLikeABaseballAndOneOfTwoDoesNotFinish()
    {
        Play(2);
        var sounds = SoundManager.instance;
        // The bat swing plays the baseball clip on the first audio source.
        Do("CustomPlayerComtroller.AttackhAnimation", "touch Bat Opponent2.1");
        Assert.Same(sounds.baseBallHItClip, sounds.audioSource.clip);
        // Opponent2.2, touched after the first swing, keeps its animator on and only one opponent
        // counts as hit, so the player is not moved to Finish.
        Do("touch Bat Opponent2.2", "wait 2.5");
        Assert.False(Obj("Opponent2.1").GetComponent<Animator>().enabled);
        Assert.True(Obj("Opponent2.2").GetComponent<Animator>().enabled);
        Assert.Equal(1, GM.EnemyHited);
        Assert.NotEqual(Obj("Finish").transform.position, Obj("Player").transform.position);
    }

    [Fact]
    public void AnOpponentTouchedByThePlayerReactsOnceUntilItsReset()
    {
        Play(1);
        var opponent = Find<CharacterStuntManager>();
        // A first touch puts the opponent in the hit state, turns it to face the player, plays the
        // dialogue clip and disables body collider 1.
        Do("touch Player Opponent1.1");
        Assert.True(opponent.animator.GetCurrentAnimatorStateInfo(0).IsName("hit"));
        Assert.Equal((opponent.Player.position - opponent.transform.position).normalized, opponent.transform.forward);
        Assert.Same(opponent.DialougueClip, opponent.CharactorSound.clip);
        Assert.True(opponent.CharactorSound.isPlaying);
        Assert.False(opponent.bodyColliders[1].enabled);

        // With the sound stopped, isPlaying shows whether a touch made the opponent react again: a
        // touch at once does not, one after 0.25 s does.
        opponent.CharactorSound.Stop();
        Do("touch Player Opponent1.1");
        Assert.False(opponent.CharactorSound.isPlaying);
        Do("wait 0.25", "touch Player Opponent1.1");
        Assert.True(opponent.CharactorSound.isPlaying);
    }

    [Fact]
    public void AStayingPlayerIsFacedOnlyFromBeyondTheStopDistance()
    {
        Play(1);
        var opponent = Find<CharacterStuntManager>();
        var player = Obj("Player");
        // SendMessage calls the opponent's OnTriggerStay handler directly with the player's
        // collider.
        opponent.SendMessage("OnTriggerStay", player.GetComponent<Collider>());
        Assert.Equal((player.transform.position - opponent.transform.position).normalized, opponent.transform.forward);
        var facing = opponent.transform.forward;
        // One unit to the right is inside the stop distance, so the second call leaves the facing
        // as it was.
        player.transform.position = opponent.transform.position + Vector3.right;
        opponent.SendMessage("OnTriggerStay", player.GetComponent<Collider>());
        Assert.Equal(facing, opponent.transform.forward);
    }

    [Fact]
    public void TheMirrorBreaksOnThePlayersContact()
    {
        Play(1);
        // The player's touch removes Mirror and spawns BrokenMirror(Clone), whose shards all move,
        // and the break clip is set on the first source.
        Do("touch Player Mirror");
        Assert.Null(Obj("Mirror"));
        var broken = Obj("BrokenMirror(Clone)");
        Assert.All(broken.GetComponentsInChildren<Rigidbody>(), shard => Assert.NotEqual(Vector3.zero, shard.velocity));
        var sounds = SoundManager.instance;
        Assert.Same(sounds.mirrorbreakClip, sounds.audioSource.clip);
    }

    [Fact]
    public void AnOpponentBreaksTheMirrorOnlyDuringAnAttack()
    {
        Play(1);
        // Without an attack the opponent's touch leaves the mirror; after PuhAnimation the same
        // touch breaks it.
        Do("touch Opponent1.1 Mirror");
        Assert.NotNull(Obj("Mirror"));
        Do("CustomPlayerComtroller.PuhAnimation", "touch Opponent1.1 Mirror");
        Assert.Null(Obj("Mirror"));
    }

    [Fact]
    public void TheTimerCountsDownAndFailsAtZeroAsDoesTheFailZone()
    {
        var handler = Play(1);
        var timer = handler.GetComponent<TimerHandling>();
        // 125.7 s shows as 02:05: 125 whole seconds are 2 minutes and 5 seconds, and the fraction
        // is dropped.
        timer.Totalime = 125.7f;
        Frames(1);
        Assert.Equal("02:05", timer.m_text.text);
        // 0.5 s left and a 0.6 s wait take the timer past zero: it shows 00:00, the fail panel
        // opens and the controls hide.
        timer.Totalime = 0.5f;
        Host.Wait(0.6f);
        Assert.Equal("00:00", timer.m_text.text);
        Assert.True(handler.FailPanel.activeSelf);
        Assert.False(handler.GamePlayControles.activeSelf);

        // Play loads a fresh copy of the scene, in which touching the fail zone opens the fail
        // panel too.
        handler = Play(1);
        Do("touch Player FailZone");
        Assert.True(handler.FailPanel.activeSelf);
    }

    [Fact]
    public void InGameVideosDoubleTheCoinsContinuePlayAndSkipTheLevel()
    {
        var handler = Play(1);
        // With coins at zero, the coin video, granted a frame later, leaves 450 coins from a level
        // score of 450.
        GM.LevelScore = 450;
        handler.WatchVideotoDoubleCoinsbtn();
        Frames(1);
        Assert.Equal(450, GM.GetCoins());

        var timer = handler.GetComponent<TimerHandling>();
        // The timer runs at zero for one frame first; the time video then gives back about 30 s
        // (one frame may already have ticked), closes the fail panel and shows the controls.
        timer.Totalime = 0;
        Frames(1);
        handler.WatchVideotoGetTimebtn();
        Frames(1);
        Assert.InRange(timer.Totalime, 29, 30);
        Assert.False(handler.FailPanel.activeSelf);
        Assert.True(handler.GamePlayControles.activeSelf);

        // After a forced fail, the health video also resumes play.
        handler.SHowLevelFail();
        handler.WatchVideotoGetHealthbtn();
        Frames(1);
        Assert.False(handler.FailPanel.activeSelf);
        Assert.True(handler.GamePlayControles.activeSelf);

        // Skipping level 1 needs two frames to load level 2, which also becomes the unlocked
        // level.
        handler.WatchVideotoSkipLevelbtn();
        Frames(2);
        Assert.Equal(2, GM.CurrentLevelNumber);
        Assert.Equal(2, GM.GetLevelUnlock());
        Assert.True(Obj("Level2").activeSelf);
    }

    [Fact]
    public void ThePlayerAtTheFinishCompletesTheLevel()
    {
        Play(1);
        // An opponent at the finish brings nothing even after 1.1 s; only the player's touch
        // brings up LevelComplete, removes Controls and leaves the volume at 1.
        Do("touch Opponent1.1 Finish", "wait 1.1");
        Assert.Null(Obj("LevelComplete"));
        Do("touch Player Finish", "wait 1.1");
        Assert.NotNull(Obj("LevelComplete"));
        Assert.Null(Obj("Controls"));
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void TheDetectorPicksUpWaypointsWithADropSound()
    {
        Play(1);
        // The player's touch removes the waypoint and plays one of the drop sounds on the second
        // source.
        Do("touch Player WayPoint1");
        Assert.Null(Obj("WayPoint1"));
        var sounds = SoundManager.instance;
        Assert.Contains(sounds.audioSource2.clip, sounds.DropSounds);
        Assert.True(sounds.audioSource2.isPlaying);
    }

    [Fact]
    public void TheRagdollCopyTakesThePlayersPlaceAndTheBubbleShows()
    {
        Play(2);
        // Both opponents of level 2 are launched with one swing each, and 2.1 s after the second
        // the player stands at (0, 0, 40).
        Do("CustomPlayerComtroller.AttackhAnimation", "touch Bat Opponent2.1", "wait 2.5",
            "CustomPlayerComtroller.AttackhAnimation", "touch Bat Opponent2.2", "wait 2.1");
        Assert.Equal(new Vector3(0, 0, 40), Obj("Player").transform.position);
        var player = Find<CustomPlayerComtroller>();
        // IntentiatePrefab hides the player and places RagdollPlayer(Clone) at the same spot, with
        // the copy's first child as the camera's target.
        player.IntentiatePrefab();
        Assert.False(player.Player.activeSelf);
        var copy = Obj("RagdollPlayer(Clone)");
        Assert.Equal(new Vector3(0, 0, 40), copy.transform.position);
        Assert.Same(copy.transform.GetChild(0), vThirdPersonCamera.instance.currentTarget);
        player.WaterBubbleOn();
        Assert.True(player.WaterBubble.activeSelf);
        player.WaterBubbleOff();
        Assert.False(player.WaterBubble.activeSelf);
    }

    [Fact]
    public void RedAndGreenTakeTurnsAndEachPassChecksTheGreenPress()
    {
        Play(1);
        var lights = Find<RedGreenManager>();
        // Red shows first and green takes over after 3.05 s.
        Assert.True(lights.red.gameObject.activeSelf);
        Assert.False(lights.green.gameObject.activeSelf);
        Host.Wait(3.05f);
        Assert.True(lights.green.gameObject.activeSelf);
        Assert.False(lights.red.gameObject.activeSelf);
        // After GreeFunction the next 3 s print a line that trims to if and bring back red; the
        // following 6.5 s print else GameOver, and RedFunction prints red GameOver.
        lights.GreeFunction();
        Assert.Contains("if", Output(() => Host.Wait(3)).Split('\n').Select(l => l.Trim()));
        Assert.True(lights.red.gameObject.activeSelf);
        Assert.Contains("else GameOver", Output(() => Host.Wait(6.5f)));
        Assert.Contains("red GameOver", Output(lights.RedFunction));
    }
}
