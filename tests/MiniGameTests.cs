using UnityEngine;
using Xunit;

/// <summary>
/// The mini-game terminal and the three mini games it shows.
/// </summary>
public class MiniGameTests : Host
{
    /// <summary>
    /// xUnit builds a new instance for each test, after Host has reset the engine, so these are
    /// never shared between tests.
    /// </summary>
    readonly CharacterController player;
    readonly GameObject miniGame;
    readonly Terminal terminal;
    readonly Proximity proximity;

    public MiniGameTests()
    {
        player = Player();
        miniGame = new GameObject("Motherboard");
        // Inactive, so scripts under it neither start nor update until the terminal switches it
        // on.
        miniGame.SetActive(false);
        terminal = Wire(Add<Terminal>());
        terminal.enabled = false;
        terminal.miniGame = miniGame;
        terminal.charController = player;
        // Kinematic at the start, so AssertCompleted can tell the boot released it.
        terminal.pillarRb.isKinematic = true;
        proximity = Wire(Add<Proximity>());
        proximity.terminalScript = terminal;
    }

    /// <summary>
    /// Parenting ties the part's activeInHierarchy to parent, which the frame loop checks before
    /// running any script.
    /// </summary>
    T Part<T>(string name, GameObject parent) where T : Component, new()
    {
        var part = Add<T>(name);
        part.transform.parent = parent.transform;
        return part;
    }

    /// <summary>
    /// Walks up to the terminal, uses it and waits for the mini game to start.
    /// </summary>
    void Open()
    {
        Enter(proximity, player);
        Press("Action");
        // 55 frames, enough for the zoom that the first test shows is done within 1.1 s.
        Engine.Run(1.1f);
    }

    void AssertCompleted()
    {
        // One second, then Action, then 4.1 s; by then the camera is back at the stub's default
        // field of view of 60 and the room has booted.
        Engine.Run(1f);
        Press("Action");
        Engine.Run(4.1f);
        Assert.Equal(60, terminal.mainCam.fieldOfView);
        Assert.False(miniGame.activeSelf);
        Assert.True(terminal.screenOn.activeSelf && terminal.overheadLight.activeSelf && terminal.floorLight.activeSelf && terminal.lightSwitch.activeSelf);
        Assert.False(terminal.pillarRb.isKinematic);
        Assert.True(player.enabled);
        // A completed terminal must not open its game a second time.
        Press("Action");
        Engine.Run(1.1f);
        Assert.False(miniGame.activeSelf);
        Assert.Equal(60, terminal.mainCam.fieldOfView);
    }

    [Fact]
    public void TheTerminalZoomsInToItsMiniGameAndBootsWhenItIsComplete()
    {
        Enter(proximity, player);
        Press("Action");
        Engine.Run(0.5f);
        Assert.InRange(terminal.mainCam.fieldOfView, 30, 59);
        Assert.False(player.enabled);
        Assert.False(miniGame.activeSelf || terminal.music.isPlaying);
        Engine.Run(0.6f);
        Assert.True(miniGame.activeSelf && terminal.music.isPlaying);

        terminal.TerminalComplete();
        AssertCompleted();
    }

    [Fact]
    public void ResettingTheTerminalGivesControlBackWithoutBooting()
    {
        Enter(proximity, player);
        // Action held for 55 frames: only the first counts for GetButtonDown, since each later
        // frame's previous buttons also hold it.
        for (int i = 0; i < 55; i++)
        {
            Input.buttons.Add("Action");
            Engine.Frame();
        }
        terminal.TerminalReset();
        Assert.False(miniGame.activeSelf || terminal.music.isPlaying);
        Assert.True(player.enabled);
        // Long enough for a boot to have shown, so a dark screen and lights show the reset skipped
        // it.
        Engine.Run(5.5f);
        Assert.Equal(60, terminal.mainCam.fieldOfView);
        Assert.False(miniGame.activeSelf || terminal.screenOn.activeSelf || terminal.overheadLight.activeSelf || terminal.lightSwitch.activeSelf);
    }

    Ball BallMaze(out BallGame board)
    {
        board = Part<BallGame>("Board", miniGame);
        var ball = Wire(Part<Ball>("Ball", board.gameObject));
        ball.terminalScript = terminal;
        return ball;
    }

    [Fact]
    public void TheBallReachingTheFinishCompletesTheMaze()
    {
        var ball = BallMaze(out _);
        Open();
        var finish = Add<Collider>("Finish");
        finish.gameObject.tag = "Finish";
        Enter(ball, finish);
        AssertCompleted();
    }

    [Fact]
    public void TheMazeTiltsAboutWorldUpAndIgnoresOtherTriggers()
    {
        var ball = BallMaze(out var board);
        Open();
        // 0 instead of the default 0.005 shows the ball's Start ran once its board became active.
        Assert.Equal(0, ball.rb.sleepThreshold);
        // Axes are cleared after the frame, so this tilts the board once: -0.5 degrees about y.
        Input.axes["Horizontal"] = -0.5f;
        Engine.Frame();
        Assert.Equal(new Vector3(0, -0.5f, 0), board.transform.localRotation.eulerAngles);

        Enter(ball, Add<Collider>("Wall"));
        Engine.Run(5.5f);
        Assert.True(miniGame.activeSelf);
        Assert.False(terminal.screenOn.activeSelf);
    }

    CompleteTheCircuit Motherboard()
    {
        var motherboard = Wire(miniGame.AddComponent<CompleteTheCircuit>());
        motherboard.terminalScript = terminal;
        // A renderer with no material, so tests can read what the switch is given.
        motherboard.powerSwitch.AddComponent<MeshRenderer>();
        // Set opposite to what Open should leave, so the asserts after Open show the change.
        motherboard.dragRigidbodyScript.enabled = false;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        return motherboard;
    }

    /// <summary>
    /// A piece of the motherboard and the target, named after it, that it must reach.
    /// </summary>
    (TargetDetection, Collider) Piece(string name, GameObject parent)
    {
        var piece = Part<TargetDetection>(name, parent);
        piece.rb = piece.gameObject.AddComponent<Rigidbody>();
        var target = Add<Collider>(name + "Target");
        // Every target sits at (1, 2, 3), where a piece that reaches it is moved.
        target.transform.position = new Vector3(1, 2, 3);
        return (piece, target);
    }

    [Fact]
    public void SeventeenPiecesOnTheirTargetsLetTheSwitchCompleteTheMotherboard()
    {
        var motherboard = Motherboard();
        var pieces = new (TargetDetection, Collider)[17];
        for (int i = 0; i < 17; i++)
        {
            pieces[i] = Piece("Piece" + i, miniGame);
        }
        Open();
        foreach (var (piece, target) in pieces)
        {
            Enter(piece, target);
        }
        Engine.Frame();
        Assert.Same(motherboard.redMat, motherboard.powerSwitch.GetComponent<MeshRenderer>().material);

        motherboard.OnClick();
        Assert.True(motherboard.fpsController.enabled);
        Assert.False(motherboard.dragRigidbodyScript.enabled);
        AssertCompleted();
    }

    [Fact]
    public void PiecesCountOnTheMotherboardOnlyOnTheirOwnTargetsAndClicksBelowSeventeenDoNothing()
    {
        var motherboard = Motherboard();
        var (piece, target) = Piece("Chip", miniGame);
        Open();
        Assert.True(motherboard.dragRigidbodyScript.enabled);
        Assert.False(motherboard.fpsController.enabled);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);

        // A collider not named after the piece leaves the count at 0.
        Enter(piece, Add<Collider>("Wall"));
        Assert.Equal(0, motherboard.targetCount);
        // 15 plus the one correct entry below gives 16, one short of seventeen.
        motherboard.targetCount = 15;
        Enter(piece, target);
        Assert.Equal(16, motherboard.targetCount);
        Assert.True(piece.rb.isKinematic);
        Assert.Equal(target.transform.position, piece.transform.position);

        Engine.Frame();
        motherboard.OnClick();
        Engine.Run(5.5f);
        // At 16 the switch gets no material and the click completes nothing.
        Assert.Null(motherboard.powerSwitch.GetComponent<MeshRenderer>().material);
        Assert.True(miniGame.activeSelf);
        Assert.False(terminal.screenOn.activeSelf);
    }

    [Fact]
    public void ResettingTheMotherboardReloadsItsPiecesAndStartPosPutsThemBack()
    {
        var motherboard = Motherboard();
        var prefab = new GameObject("StartObjects") { tag = "StartObjects" };
        Piece("Chip", prefab);
        // Resources.Add unloads the prefab from the scene, so the Chip found later can only be a
        // loaded copy.
        Resources.Add("StartObjects", prefab);
        var placed = new GameObject("StartObjects") { tag = "StartObjects" };
        placed.transform.parent = motherboard.parentObject;
        var startPos = miniGame.AddComponent<StartPos>();
        startPos.objectTransforms = new() { null, null, null, null, null, null };
        startPos.motherboardObjects = new();
        for (int i = 0; i < 6; i++)
        {
            var (piece, _) = Piece("Piece" + i, placed);
            // Piece i starts at (i, 0, 0); after being moved to (9, 9, 9), ResetObjects must put
            // piece 5 back at (5, 0, 0).
            piece.transform.position = new Vector3(i, 0, 0);
            startPos.motherboardObjects.Add(piece.gameObject);
        }
        Open();

        foreach (var piece in startPos.motherboardObjects)
        {
            piece.transform.position = new Vector3(9, 9, 9);
        }
        startPos.ResetObjects();
        Assert.Equal(new Vector3(5, 0, 0), startPos.motherboardObjects[5].transform.position);

        motherboard.targetCount = 12;
        // Reset clears the count, removes the placed pieces and loads a fresh copy of the prefab
        // under parentObject.
        motherboard.OnReset();
        Assert.Equal(0, motherboard.targetCount);
        Assert.Null(GameObject.Find("Piece5"));
        var reloaded = GameObject.Find("Chip");
        Assert.Same(motherboard.parentObject, reloaded.transform.parent.parent);
    }

    /// <summary>
    /// Two boards of the circuit game: the first turns its pieces, the last snaps them and ends.
    /// </summary>
    CircuitRotation Circuit(out MoveBoard last)
    {
        var first = Wire(Part<CircuitRotation>("FirstBoard", miniGame));
        first.previousObject.SetActive(true);
        first.pieces = new() { first.topLeft, first.topRight, first.bottomLeft, first.bottomRight };
        // One flag per piece, in the order of pieces: top left, top right, bottom left, bottom
        // right.
        first.completedPieces = new() { false, false, false, false };
        foreach (var piece in first.pieces)
        {
            piece.AddComponent<CheckPosition>();
        }
        last = Wire(Part<MoveBoard>("LastBoard", miniGame));
        // The last board waits inactive at x = 10 with its top-left target at (11, 1, 0).
        last.gameObject.SetActive(false);
        last.transform.position = new Vector3(10, 0, 0);
        last.TLTarget.transform.position = new Vector3(11, 1, 0);
        last.lastBoard = first.gameObject;
        last.terminalScript = terminal;
        last.completeTheCircuitCamera = first.completeTheCircuitCamera;
        first.nextObject = last.gameObject;
        return first;
    }

    static Collider2D Collider2D(string tag)
    {
        var collider = Add<Collider2D>(tag);
        collider.gameObject.tag = tag;
        return collider;
    }

    [Fact]
    public void AllFourPiecesInPlaceOpenTheLastBoardWhichCompletesTheCircuit()
    {
        var first = Circuit(out var last);
        var manager = Part<CompleteTheCircuitManager>("Manager", miniGame);
        manager.topLeft = first.topLeft;
        manager.TLNewPos = last.TLTarget;
        Open();
        foreach (var piece in first.pieces)
        {
            // Each piece is told it touched a collider tagged Correct.
            piece.SendMessage("OnTriggerEnter2D", Collider2D("Correct"));
        }
        Engine.Frame();
        Assert.Equal(3f, first.completeTheCircuitCamera.transform.position.x, 3);
        Engine.Run(0.6f);
        Assert.True(last.gameObject.activeSelf);
        Assert.False(first.gameObject.activeSelf);
        // 0.6 s later the boards have swapped and TL sits on its target.
        Assert.Equal(last.TLTarget.transform.position, last.TL.transform.position);
        Assert.True(last.completeTheCircuitCamera.orthographicSize > 1);
        Engine.Run(3f);
        // After 3 s more the manager has carried the first board's top-left piece to x = 11, its
        // TLNewPos.
        Assert.Equal(11f, first.topLeft.transform.position.x, 2);
        AssertCompleted();
    }

    [Fact]
    public void KeysTurnTheirPiecesAndTheBoardWaitsForAllFour()
    {
        var first = Circuit(out var last);
        first.zRotTL = 90;
        first.zRotTR = 180;
        first.zRotBL = 270;
        first.zRotBR = 45;
        Open();
        Assert.False(first.previousObject.activeSelf);
        // One frame with a, w, s and d down turns all four pieces at once.
        Input.keys.UnionWith(new[] { "a", "w", "s", "d" });
        Engine.Frame();
        Assert.Equal(new[] { 90f, 180f, 270f, 45f }, first.pieces.ConvertAll(p => p.transform.localRotation.eulerAngles.z));
        // Each piece takes its old angle and each angle drops by 90: 90 to 0, 180 to 90, 270 to
        // 180, 45 to -45.
        Assert.Equal(new[] { 0f, 90f, 180f, -45f }, new[] { first.zRotTL, first.zRotTR, first.zRotBL, first.zRotBR });

        // The fourth piece meets an untagged collider, the others Correct: three of four must not
        // open the last board or move the camera.
        first.pieces[3].SendMessage("OnTriggerEnter2D", Collider2D("Untagged"));
        for (int i = 0; i < 3; i++)
        {
            first.pieces[i].SendMessage("OnTriggerEnter2D", Collider2D("Correct"));
        }
        Engine.Run(1f);
        Assert.False(last.gameObject.activeSelf);
        Assert.Equal(default, first.completeTheCircuitCamera.transform.position);
    }
}
