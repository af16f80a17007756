/*
 * Runs each shared script on a fresh scene for a set number of quarter-second frames. It asserts
 * on transforms, meshes, materials, audio and the log that SceneTest captures. Several tests pair
 * a configured component with a bare one, whose fields the engine's GameObject.Add fills with
 * empty arrays, Lists and UnityEvents. This lets the bare component's warning be checked in the
 * same run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

public class SharedAssetsTests : SceneTest
{
    /// <summary>
    /// A right triangle in the XZ plane. Its front face points up, since RecalculateNormals takes
    /// Cross((0,0,1), (1,0,0)) = (0,1,0).
    /// </summary>
    static Mesh Triangle() => new Mesh
    {
        vertices = new[] { new Vector3(0, 0, 0), new Vector3(0, 0, 1), new Vector3(1, 0, 0) },
        triangles = new[] { 0, 1, 2 }
    };

    [Fact]
    public void CrossfadeEndsWithTheNewMusicPlayingOrNeedsASourceEach()
    {
        GameObject first = new GameObject("First"), second = new GameObject("Second");
        // The second object is inactive, so only the first source's music counts as current until
        // the swap after frame 1.
        second.SetActive(false);
        var fade = Add<AudioCrossfadeController>();
        fade.gameObjects = new List<GameObject> { first, second };
        fade.audioSources = fade.gameObjects.Select(o => o.AddComponent<AudioSource>()).ToList();
        fade.audioSources.ForEach(source => source.clip = new AudioClip());
        fade.audioSources[0].Play();
        // This controller has one object and no sources. It is the one that logs the count
        // mismatch, and its gameObjects List exists only because GameObject.Add filled it.
        Add<AudioCrossfadeController>().gameObjects.Add(first);
        Run(1);
        first.SetActive(false);
        second.SetActive(true);
        // Six frames, so the crossfade gets 1.5 s of game time.
        Run(6);
        Assert.False(fade.audioSources[0].isPlaying);
        Assert.True(fade.audioSources[1].isPlaying);
        Assert.Equal(1, fade.audioSources[1].volume);
        Assert.Contains("Number of game objects must match number of audio sources.", log.ToString());
    }

    [Fact]
    public void AudioCyclerPlaysEachSongInTurnOrWarns()
    {
        var cycler = Add<AudioCycler>();
        var source = cycler.gameObject.AddComponent<AudioSource>();
        // Songs last 1 s, which is four frames each, so the clip changes every Run(4) and wraps
        // back to the first.
        cycler.songs = new[] { new AudioClip { length = 1 }, new AudioClip { length = 1 } };
        // This cycler's songs array stays empty, and Split then Skip(1) checks that its warning
        // appears exactly once.
        var silent = Add<AudioCycler>().gameObject.AddComponent<AudioSource>();
        Run(1);
        Assert.Same(cycler.songs[0], source.clip);
        Assert.True(source.isPlaying);
        Run(4);
        Assert.Same(cycler.songs[1], source.clip);
        Run(4);
        Assert.Same(cycler.songs[0], source.clip);
        Assert.False(silent.isPlaying);
        Assert.Single(log.ToString().Split("No songs in the list.").Skip(1));
    }

    [Fact]
    public void MiddlePointIsLoggedAndTheObjectMoved()
    {
        var middle = Add<CalculateMeshMiddlePoint>();
        middle.targetMeshFilter = middle.gameObject.AddComponent<MeshFilter>();
        // Both the mean and the bounds centre of (0,0,0) and (2,4,6) are (1,2,3).
        middle.targetMeshFilter.mesh.vertices = new[] { new Vector3(0, 0, 0), new Vector3(2, 4, 6) };
        middle.TargetMeshLoc = new Vector3(5, 0, 0);
        // The second component has no MeshFilter and gives the missing-filter message.
        Add<CalculateMeshMiddlePoint>();
        Run(1);
        Assert.Contains("Middle Point: (1.00, 2.00, 3.00)", log.ToString());
        Assert.Equal(new Vector3(5, 0, 0), middle.transform.position);
        Assert.Contains("Target Mesh Filter is not assigned!", log.ToString());
    }

    [Fact]
    public void MaterialAttributeChangesOverTheDurationOrNeedsARenderer()
    {
        var renderer = new GameObject("Glow").AddComponent<Renderer>();
        var change = renderer.gameObject.AddComponent<ChangeMaterialAttribute>();
        change.attributeToChange = "_Glow";
        change.endValue = 2;
        // This one has no Renderer and is expected to disable itself and log.
        var bare = Add<ChangeMaterialAttribute>();
        Run(2);
        // Two frames are 0.5 s, and twelve frames (3 s) give 1.5.
        Assert.Equal(0.5f, renderer.material.GetFloat("_Glow"));
        Run(10);
        Assert.Equal(1.5f, renderer.material.GetFloat("_Glow"));
        Assert.False(bare.enabled);
        Assert.Contains("ChangeMaterialAttribute script requires a Renderer component!", log.ToString());
    }

    [Fact]
    public void ColorCaptureAveragesWhatTheCameraRenders()
    {
        new GameObject("Camera").AddComponent<Camera>().backgroundColor = new Color(0.25f, 0.5f, 0.75f);
        var capture = Add<ColorCapture>();
        Run(1);
        // Camera.Render only clears its target to backgroundColor, so the mean of every pixel is
        // exactly that colour.
        Assert.Equal("RGBA(0.250, 0.500, 0.750, 1.000)", capture.averagedColor.ToString());
    }

    [Fact]
    public void ConstantMovementMovesAlongZ()
    {
        var movement = Add<ConstantMovement>();
        movement.Speed = 2;
        Run(2);
        // Speed 2 over two frames (0.5 s) gives z = 1.
        Assert.Equal(new Vector3(0, 0, 1), movement.transform.position);
    }

    [Fact]
    public void EscapeQuits()
    {
        // PlayerLoop.Clear empties the held keys, so Escape is up until SetKey presses it.
        Add<DemoQuit>();
        Run(1);
        Assert.False(Application.quitCalled);
        Input.SetKey(KeyCode.Escape, true);
        Run(1);
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void ObjectsAreDestroyedAfterTheDelay()
    {
        Add<DestroyObjectInSeconds>("Self").destroyDelay = 1;
        new GameObject("Other");
        var remote = Add<DestroyObjectInSeconds>("Remote");
        remote.destroyDelay = 1;
        remote.objectToDestroy = GameObject.Find("Other");
        // Four frames end at 1.0 s and the fifth at 1.25 s. The destroys are due between the two,
        // and the remote object removes only its target.
        Run(4);
        Assert.NotNull(GameObject.Find("Self"));
        Assert.NotNull(GameObject.Find("Other"));
        Run(1);
        Assert.Null(GameObject.Find("Self"));
        Assert.Null(GameObject.Find("Other"));
        Assert.NotNull(GameObject.Find("Remote"));
    }

    [Fact]
    public void HideMouseHidesTheCursor()
    {
        Add<HideMouse>();
        Run(1);
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void LookAtTargetFacesTheTarget()
    {
        var look = Add<LookAtTarget>();
        look.target = new GameObject("Target").transform;
        look.target.position = new Vector3(5, 0, 0);
        Run(1);
        // A target at (5,0,0) from the origin lies along +X, a 90 degree yaw from +Z, checked to
        // three decimals.
        Assert.Equal(90, look.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void MagicTriggerInvokesEnterOnTriggerAndClick()
    {
        var trigger = Add<MagicTrigger>();
        int calls = 0;
        // Enter is non-public, so it is read by reflection. SendMessage below reaches the trigger
        // handler whatever its access.
        var enter = (UnityEvent)typeof(MagicTrigger).GetField("Enter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(trigger);
        enter.AddListener(() => calls++);
        trigger.gameObject.SendMessage("OnTriggerEnter", null);
        Assert.Equal(1, calls);
        GUI.Click(new Vector2(20, 20));
        // GUI.click holds for one frame only, because PlayerLoop clears it after OnGUI. A second
        // frame adds no call.
        Run(1);
        Assert.Equal(2, calls);
        Run(1);
        Assert.Equal(2, calls);
    }

    [Fact]
    public void MaterialCyclerWrapsThroughItsListOrWarns()
    {
        var cycler = Add<MaterialCycler>();
        var renderer = cycler.gameObject.AddComponent<Renderer>();
        cycler.materialList = new List<Material> { new Material(), new Material() };
        cycler.minPauseTime = cycler.maxPauseTime = 1;
        // A bare cycler whose empty materialList logs the warning.
        Add<MaterialCycler>();
        // Pauses are 1 s, so the material changes at 1.25 s and wraps back to the first at 2.25 s.
        Run(1);
        Assert.Same(cycler.materialList[0], renderer.material);
        Run(4);
        Assert.Same(cycler.materialList[1], renderer.material);
        Run(4);
        Assert.Same(cycler.materialList[0], renderer.material);
        Assert.Contains("Material list is empty!", log.ToString());
    }

    [Fact]
    public void ExtrusionKeepsTheOriginalsAndAddsMovedCopies()
    {
        var extrusion = Add<MeshExtrusion>();
        Mesh mesh = extrusion.gameObject.AddComponent<MeshFilter>().mesh = Triangle();
        mesh.RecalculateNormals();
        Vector3[] original = mesh.vertices;
        Run(1);
        // The normal is (0,1,0), so each copy sits one unit above its original, giving six
        // vertices.
        Assert.Equal(original.Concat(original.Select(v => v + Vector3.up)), mesh.vertices);
        // Two shells and two triangles along each of the three edges
        Assert.Equal(24, mesh.triangles.Length);
        // No triangle may reuse a vertex, so none is degenerate.
        Assert.All(mesh.triangles.Chunk(3), t => Assert.Equal(3, t.Distinct().Count()));
    }

    [Fact]
    public void MeshSurfaceMovementRidesTheNoiseAlongTheNormal()
    {
        var surface = Add<MeshSurfaceMovement>();
        Mesh mesh = surface.gameObject.AddComponent<MeshFilter>().mesh = Triangle();
        mesh.RecalculateNormals();
        var rider = new GameObject("Rider");
        rider.AddComponent<MeshFilter>().sharedMesh = mesh;
        surface.objectsToMove = new[] { rider };
        // Speed 100 over 0.25 s frames makes the noise coordinate 0.25 and then 0.5, matching the
        // expected heights.
        surface.movementSpeed = 100;
        Run(1);
        Assert.True(rider.GetComponent<Rigidbody>().isKinematic);
        Assert.Same(mesh, rider.GetComponent<MeshCollider>().sharedMesh);
        Assert.Same(surface.transform, rider.transform.parent);
        // The offset runs along the triangle's up normal, so only y changes.
        Assert.Equal(new Vector3(0, Mathf.PerlinNoise(0, 0.25f), 0), rider.transform.localPosition);
        Run(1);
        Assert.Equal(new Vector3(0, Mathf.PerlinNoise(0, 0.5f), 0), rider.transform.localPosition);
    }

    [Fact]
    public void MoveAlongSurfaceMovesOnlyAboveAMeshCollider()
    {
        // The ground's front face points up, as Cross((10,0,20), (20,0,0)) = (0,400,0). Only a ray
        // aimed downward from above it passes Raycast's det check.
        new GameObject("Ground").AddComponent<MeshCollider>().sharedMesh = new Mesh
        {
            vertices = new[] { new Vector3(-10, 0, -10), new Vector3(0, 0, 10), new Vector3(10, 0, -10) },
            triangles = new[] { 0, 1, 2 }
        };
        var mover = Add<MoveAlongSurface>();
        mover.target = new GameObject("Target").transform;
        mover.target.position = new Vector3(0, 1, 0);
        var turned = Add<MoveAlongSurface>();
        turned.target = new GameObject("Turned").transform;
        turned.target.position = new Vector3(0, 1, 0);
        turned.target.rotation = Quaternion.Euler(0, 90, 0);
        var stray = Add<MoveAlongSurface>();
        stray.target = new GameObject("Stray").transform;
        // At x = 50 this target is outside the triangle, so it has no ground beneath it and must
        // stay put.
        stray.target.position = new Vector3(50, 1, 0);
        Run(1);
        // One frame moves each target 0.25 along its own forward axis. The 90 degree yaw turns
        // that from +Z to +X.
        Assert.Equal(new Vector3(0, 1, 0.25f), mover.target.position);
        Assert.True(turned.target.position == new Vector3(0.25f, 1, 0));
        Assert.Equal(new Vector3(50, 1, 0), stray.target.position);
    }

    [Fact]
    public void ObjectCyclerShowsOneAtATimeUntilDisabled()
    {
        // Added inactive so that objectsToShow and the timings are set before Awake and OnEnable
        // run.
        var cycler = Add<ObjectCycler>("Cycler", false);
        var shown = new[] { new GameObject("A"), new GameObject("B") };
        cycler.objectsToShow = shown;
        cycler.MinRandomness = cycler.MaxRandomness = 1;
        cycler.gameObject.SetActive(true);
        Run(4);
        Assert.Equal(new[] { false, true }, shown.Select(o => o.activeSelf));
        Run(4);
        Assert.Equal(new[] { true, false }, shown.Select(o => o.activeSelf));
        // Disabling sends OnDisable and ends the cycler's coroutines, so nothing changes after
        // this.
        cycler.enabled = false;
        Run(4);
        Assert.Equal(new[] { true, false }, shown.Select(o => o.activeSelf));
    }

    [Fact]
    public void ObjectRotationTurnsOnlyAboutTheChosenAxes()
    {
        var rotation = Add<ObjectRotation>();
        rotation.RotateY = true;
        rotation.minYRotation = 10;
        rotation.maxYRotation = 20;
        Run(4);
        Vector3 angles = rotation.transform.eulerAngles;
        Assert.InRange(angles.y, 10, 20);
        // Only RotateY is set, so x and z must stay at zero.
        Assert.Equal(0, angles.x);
        Assert.Equal(0, angles.z);
    }

    [Fact]
    public void RandomScaleLerperHeadsForARandomMultipleUntilStopped()
    {
        var lerper = Add<RandomScaleLerper>();
        lerper.transform.localScale = new Vector3(2, 2, 2);
        lerper.minScale = 2;
        lerper.maxScale = 3;
        Run(1);
        lerper.StartScaling();
        Run(1);
        Vector3 scale = lerper.transform.localScale;
        // A quarter of the way from 2 toward 2 * (2..3)
        Assert.InRange(scale.x, 2.5f, 3);
        lerper.StopScaling();
        // After StopScaling, two more frames leave the scale exactly where it stopped.
        Run(2);
        Assert.Equal(scale, lerper.transform.localScale);
    }

    [Fact]
    public void ScaleLerperReachesEachTargetInTurn()
    {
        var lerper = Add<ScaleLerper>();
        // lerpSpeed 4 times 0.25 s is 1, so each frame reaches its target fully.
        lerper.lerpSpeed = 4;
        lerper.targetScales.Add(new Vector3(2, 2, 2));
        lerper.targetScales.Add(new Vector3(3, 3, 3));
        lerper.StartScaling();
        // Without StartScaling, it starts on the first target, and stays put without targets
        var unstarted = Add<ScaleLerper>();
        unstarted.lerpSpeed = 4;
        unstarted.targetScales.Add(new Vector3(5, 5, 5));
        // No targets, so the default localScale (1,1,1) is kept.
        var idle = Add<ScaleLerper>();
        Run(1);
        Assert.Equal(new Vector3(2, 2, 2), lerper.transform.localScale);
        Assert.Equal(new Vector3(5, 5, 5), unstarted.transform.localScale);
        Assert.Equal(new Vector3(1, 1, 1), idle.transform.localScale);
        Run(1);
        Assert.Equal(new Vector3(3, 3, 3), lerper.transform.localScale);
        Run(1);
        // The third frame wraps back to the first target.
        Assert.Equal(new Vector3(2, 2, 2), lerper.transform.localScale);
    }

    [Fact]
    public void ShapeKeysRiseFallAndMoveOn()
    {
        var renderer = Add<SkinnedMeshRenderer>();
        renderer.sharedMesh = new Mesh { blendShapeCount = 2 };
        renderer.gameObject.AddComponent<ShapeKeyController>().cycleSpeed = 2;
        // Three frames (0.75 s) bring shape 0 to 100, 1 s brings it to 50, and by 1.5 s shape 1 is
        // at 50.
        Run(3);
        Assert.Equal(100, renderer.GetBlendShapeWeight(0));
        Run(1);
        Assert.Equal(50, renderer.GetBlendShapeWeight(0));
        Run(2);
        Assert.Equal(50, renderer.GetBlendShapeWeight(1));
    }

    [Fact]
    public void SmoothFollowClosesInOrWarns()
    {
        var follow = Add<SmoothFollow>();
        follow.target = new GameObject("Target").transform;
        follow.target.position = new Vector3(4, 0, 0);
        follow.offset = new Vector3(0, 4, 0);
        follow.followSpeed = 2;
        Add<SmoothFollow>();
        Run(1);
        // The goal is target plus offset, (4,4,0). Speed 2 times 0.25 s is 0.5, so the object goes
        // halfway from the origin to (2,2,0).
        Assert.Equal(new Vector3(2, 2, 0), follow.transform.position);
        // The second SmoothFollow has no target and logs.
        Assert.Contains("No target assigned to the SmoothFollowWithOffset script.", log.ToString());
    }

    [Fact]
    public void SpawnerClonesThePrefabEveryInterval()
    {
        var spawner = Add<SpawnEveryGivenFrame>();
        spawner.PrefabToSpawn = new GameObject("Bolt");
        spawner.SpawnIntervalFrames = 3;
        spawner.transform.position = new Vector3(1, 2, 3);
        Run(2);
        // Two frames give no clone, and the third frame spawns one at the spawner's position.
        Assert.Null(GameObject.Find("Bolt(Clone)"));
        Run(1);
        GameObject clone = GameObject.Find("Bolt(Clone)");
        Assert.Equal(new Vector3(1, 2, 3), clone.transform.position);
        // With no delay, the clone is removed at the end of the next frame. The next clone comes
        // on frame 6.
        Object.Destroy(clone);
        Run(2);
        Assert.Null(GameObject.Find("Bolt(Clone)"));
        Run(1);
        Assert.NotNull(GameObject.Find("Bolt(Clone)"));
    }

    [Fact]
    public void VertexJitterStaysCloseThenResets()
    {
        var jitter = Add<VertexJitter>();
        Mesh mesh = jitter.gameObject.AddComponent<MeshFilter>().mesh = Triangle();
        Vector3[] original = mesh.vertices;
        jitter.resetInterval = 1;
        Run(1);
        // Each vertex has moved, by more than 1e-6 and at most 0.1.
        Assert.All(mesh.vertices.Zip(original), pair => Assert.InRange(Vector3.Distance(pair.First, pair.Second), 1e-6f, 0.1f));
        // By 1 s of game time, the reset interval has passed and the vertices are back.
        Run(3);
        Assert.Equal(original, mesh.vertices);
    }
}
