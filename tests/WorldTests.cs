/*
 * Checks scene behaviour outside the shop: camera follow and orbit scripts, a spinning waypoint, a
 * drag-rotated preview, the sound manager's clips and saved settings, and the water's wave offset,
 * displacement keywords and mesh container. Tests load a level with Play or the menu with Menu and
 * change component fields. They then advance time with Host.Wait or Frames and compare transforms,
 * audio state and shader values with expected numbers.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Water;
using Xunit;

public class WorldTests : GameTest
{
    /// <summary>
    /// Vectors count as equal within 0.001 units, which absorbs float error from motion built up
    /// frame by frame.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.InRange(Vector3.Distance(expected, actual), 0, 1e-3f);

    [Fact]
    public void CamerasFollowAndStopAndSpinnersTurnPerSecondOrByDrag()
    {
        Play(1);
        var follow = Find<CameraFollowRotate>();
        // With the player at (4,0,0), the camera is expected at (4,2,-5), an offset of (0,2,-5),
        // looking along (0,-2,5) toward the player.
        follow.player.transform.position = new Vector3(4, 0, 0);
        Frames(2);
        Near(new Vector3(4, 2, -5), follow.transform.position);
        Near(new Vector3(0, -2, 5).normalized, follow.transform.forward);
        follow.RotateObject = true;
        follow.speed = 90;
        follow.RotateAxis = Vector3.up;
        // Turning the offset (0,2,-5) by 90 degrees about up gives (-5,2,0); added to the player
        // at (4,0,0), that puts the camera at (-1,2,0).
        Host.Wait(1);
        Near(new Vector3(-1, 2, 0), follow.transform.position);

        var target = Obj("Opponent1.1").transform;
        var orbit = target.Find("HumanCamera").GetComponent<CamRotate>();
        orbit.gameObject.SetActive(true);
        // While orbiting, the camera must keep its distance to the target to three decimals and
        // keep facing it.
        float distance = Vector3.Distance(orbit.transform.position, target.position);
        Host.Wait(1);
        Assert.Equal(distance, Vector3.Distance(orbit.transform.position, target.position), 3);
        Near((target.position - orbit.transform.position).normalized, orbit.transform.forward);
        orbit.RotateObject = false;
        orbit.MoveObject = true;
        orbit.followSpeed = 10;
        orbit.Offset = new Vector3(0, 0, 2);
        Host.Wait(1);
        Near(target.position - orbit.Offset, orbit.transform.position);
        // An offset of 3 is expected to leave the camera where the offset of 2 put it, while an
        // offset of 10 moves it to target minus 10.
        orbit.Offset = new Vector3(0, 0, 3);
        Host.Wait(1);
        Near(target.position - new Vector3(0, 0, 2), orbit.transform.position);
        orbit.Offset = new Vector3(0, 0, 10);
        Host.Wait(1);
        Near(target.position - orbit.Offset, orbit.transform.position);

        var spinner = Obj("WayPoint1").transform;
        // From identity, after one second forward must be (sin 20°, 0, cos 20°), so the waypoint
        // turns 20 degrees per second about the vertical axis.
        spinner.rotation = Quaternion.identity;
        Host.Wait(1);
        Near(new Vector3(MathF.Sin(20 * MathF.PI / 180), 0, MathF.Cos(20 * MathF.PI / 180)), spinner.forward);

        Menu().showGunSelectionPanel();
        var drag = Find<RotateObj>();
        // A drag delta of 6 on x must turn the preview to forward (-0.5, 0, √3/2), -30 degrees
        // about the vertical axis, after one second.
        drag.OnBeginDrag(new PointerEventData { delta = new Vector2(6, 0) });
        Host.Wait(1);
        Near(new Vector3(-0.5f, 0, MathF.Sqrt(3) / 2), drag.rot.forward);
        drag.OnEndDrag(new PointerEventData());
        // After release, forward.x is expected between -0.49 and -0.3, so the preview has turned
        // partway back toward its start.
        Host.Wait(1);
        Assert.InRange(drag.rot.forward.x, -0.49f, -0.3f);
    }

    [Fact]
    public void EachSoundPlaysItsClipOnItsSourceAndAButtonClicks()
    {
        // Loading this scene must create a hidden, unsaved SoundManager whose audioSource is its
        // own AudioSource component.
        SceneManager.LoadScene(Scenes.Loading);
        var made = SoundManager.instance;
        Assert.Equal(HideFlags.HideAndDontSave, made.gameObject.hideFlags);
        Assert.Same(made.GetComponent<AudioSource>(), made.audioSource);
        UnityEngine.Object.Destroy(made.gameObject);

        Menu();
        var sounds = SoundManager.instance;
        AudioSource one = sounds.audioSource, two = sounds.audioSource2;
        // Each method must set its source's clip to one of the listed clips; the random ones draw
        // from the arrays. The first six use audioSource and the last four use audioSource2.
        foreach (var (play, source, clips) in new (Action, AudioSource, AudioClip[])[]
        {
            (sounds.BaseBallHitSound, one, new[] { sounds.baseBallHItClip }),
            (sounds.MirrorBreakSound, one, new[] { sounds.mirrorbreakClip }),
            (sounds.WaterHittSound, one, new[] { sounds.waterHitclip }),
            (sounds.CoinsAlertSound, one, new[] { sounds.coinsAlertClip }),
            (sounds.RandomePainsound, one, sounds.painSounds),
            (sounds.RandomePicsound, one, sounds.picSounds),
            (sounds.DieSound, two, new[] { sounds.dieClip }),
            (sounds.AttackSound, two, new[] { sounds.attckClip }),
            (sounds.RandomeDropsound, two, sounds.DropSounds),
            (sounds.RandomeHitssound, two, sounds.hitSounds),
        })
        {
            play();
            Assert.Contains(source.clip, clips);
        }
        // The source is stopped first, so isPlaying then shows that the button click started a
        // sound.
        one.Stop();
        Obj("Play").GetComponent<Button>().onClick.Invoke();
        Assert.True(one.isPlaying);
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(0, false)]
    public void SavedSoundsSettingSilencesSourcesAndMusicSettingKeepsTheMusic(int music, bool musicPlays)
    {
        // A saved Sounds value of 1 disables the effect source; the Music value decides whether
        // the Music object's source stays enabled.
        PlayerPrefs.SetInt("Sounds", 1);
        PlayerPrefs.SetInt("Music", music);
        Menu();
        Assert.False(SoundManager.instance.audioSource.enabled);
        Assert.Equal(musicPlays, Obj("Music").GetComponent<AudioSource>().enabled);
        var helper = new GameObject().AddComponent<SoundHelper>();
        helper.EffectOnAudioListner = true;
        helper.FindAutoaudio = false;
        // Within one frame, the helper must set the listener volume to 1 when music plays and to 0
        // otherwise.
        Frames(1);
        Assert.Equal(musicPlays ? 1f : 0f, AudioListener.volume);
    }

    [Fact]
    public void WavesFollowTimeDisplacementFollowsEnabledAndMeshesTakeTheirArrays()
    {
        Play(1);
        var water = Find<WaterBasic>();
        Host.Wait(1);
        var offset = water.GetComponent<Renderer>().sharedMaterial.GetVector("_WaveOffset");
        // With t = time / 20 * 0.5, x must be 2.5t wrapped into [0,1). z must be -t wrapped the
        // same way, because C# % keeps the sign: t = 0.3 gives -0.3, plus 1 is 0.7.
        float t = Time.time / 20 * 0.5f;
        Assert.Equal(2.5f * t % 1, offset.x, 3);
        Assert.Equal((-t % 1 + 1) % 1, offset.z, 3);

        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        // Disabling Displace must switch the global keyword from ON to OFF at once.
        water.GetComponent<Displace>().enabled = false;
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));

        // Edits to the container's vertices and normals arrays must reach the mesh when Update is
        // called.
        var mesh = new Mesh { vertices = new Vector3[2], normals = new Vector3[2] };
        var container = new MeshContainer(mesh);
        container.vertices[1] = Vector3.up;
        container.normals[1] = Vector3.right;
        container.Update();
        Assert.Equal(Vector3.up, mesh.vertices[1]);
        Assert.Equal(Vector3.right, mesh.normals[1]);
    }
}
