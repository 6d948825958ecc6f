/*
 * Fills level 1's prefab with floor tiles, walls, a snake and other tagged objects, enters it
 * through the menu, and checks moves, blocking, falling, monsters, platforms, winning and leaving.
 * At reads positions under ScenseManager/1, the copy that the level button makes, so those reads
 * hold only while that copy exists. Frame counts stand for seconds at sixty frames each, the rate
 * that the platform test's 0.8 / 60 step assumes. A few scripts are tested on bare objects without
 * entering a level.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    /// <summary>
    /// Lays a Plane cube at y 0 for every whole z from fromZ to toZ inclusive, so Floor(-2, 2)
    /// gives five tiles, and returns the prefab for more pieces.
    /// </summary>
    private static GameObject Floor(float fromZ, float toZ)
    {
        GameObject level = Level();
        for (float z = fromZ; z <= toZ; z++)
        {
            Cube(level, "Plane", new Vector3(0, 0, z));
        }
        return level;
    }

    [Fact]
    public void MovesStepTheHeadAlongTheCamerasSnappedAxisAndTheSegmentsFollow()
    {
        Snake(Floor(-2, 2), new Vector3(0, 1, 0), new Vector3(0, 1, 1), new Vector3(0, 1, 2));
        Enter();
        // At a level's start the camera faces along z, and Forward is the axis back towards it.
        Run("click ScenseManager/MoveButton/Forward");
        // The head steps one unit towards minus z, and each segment takes the cell of the piece
        // ahead of it.
        AssertNear(new Vector3(0, 1, -1), At("Header"));
        AssertNear(new Vector3(0, 1, 0), At("Body1"));
        AssertNear(new Vector3(0, 1, 1), At("Body2"));
        Assert.Equal("Sounds/8BIT_RETRO_Beep_Glide_Up_Fast_mono", Find("SoundManager/ChildPlayer").GetComponent<AudioSource>().lastOneShot.name);
        // Turning the pivot 90 degrees of yaw makes the same Forward button step the head towards
        // minus x.
        Find("ScenseManager/TurnCenter").transform.Rotate(new Vector3(0, 90, 0), Space.World);
        Run("click ScenseManager/MoveButton/Forward");
        AssertNear(new Vector3(-1, 1, -1), At("Header"));
        AssertNear(new Vector3(0, 1, -1), At("Body1"));
        Run("click ScenseManager/MoveButton/Up");
        AssertNear(new Vector3(-1, 2, -1), At("Header"));
    }

    [Fact]
    public void AWallOrTheSnakeItselfBlocksAMove()
    {
        GameObject level = Floor(-1, 1);
        Cube(level, "Plane", new Vector3(0, 1, -1));
        Snake(level, new Vector3(0, 1, 0), new Vector3(0, 1, 1));
        Enter();
        // Forward meets the wall at (0, 1, -1) and Back meets Body1 at (0, 1, 1), so neither move
        // changes a position.
        Run("click ScenseManager/MoveButton/Forward");
        Run("click ScenseManager/MoveButton/Back");
        AssertNear(new Vector3(0, 1, 0), At("Header"));
        AssertNear(new Vector3(0, 1, 1), At("Body1"));
    }

    [Fact]
    public void AnUnsupportedSnakeCannotMoveAndLosesAfterFourSecondsOfFalling()
    {
        // The prefab gets no floor here, so nothing holds the snake up.
        Snake(Level(), new Vector3(0, 1, 0), new Vector3(0, 1, 1), new Vector3(0, 1, 2), new Vector3(0, 1, 3));
        Enter();
        Run("click ScenseManager/MoveButton/Forward");
        Assert.Equal(0, At("Header").z);
        // Frame 177 is still short of the loss and 62 more frames reach it, which brackets the
        // four seconds in the test's name. The level copy is gone once the game-over screen shows.
        Engine.Frames(177);
        Assert.False(Shown("Canvas/GameOver"));
        Assert.True(Shown("ScenseManager/1"));
        Engine.Frames(62);
        Assert.True(Shown("Canvas/GameOver"));
        Assert.Null(Find("ScenseManager/1"));
    }

    [Fact]
    public void AnObjectJustAboveASegmentEndsTheGameAndAgainReturnsToLevelSelect()
    {
        GameObject level = Floor(0, 1);
        // The GameOverobj sits one unit above Body1, so the loss already shows when Enter returns,
        // before the test runs a frame.
        Cube(level, "GameOverobj", new Vector3(0, 2, 1));
        Snake(level, new Vector3(0, 1, 0), new Vector3(0, 1, 1));
        Enter();
        Assert.True(Shown("Canvas/GameOver"));
        Assert.Null(Find("ScenseManager/1"));
        Assert.False(Shown("ScenseManager/MoveButton"));
        Engine.Frame();
        Run("click Canvas/GameOver/AgainButton");
        Assert.True(Shown("Canvas/CheckpointUI"));
        Assert.False(Shown("Canvas/GameOver"));
    }

    [Fact]
    public void MonstersPatrolFourUnitsAndBack()
    {
        GameObject right = new GameObject("Right");
        Child(right, "StoneMonster_Idle", Vector3.zero);
        right.AddComponent<MonstorMove>();
        GameObject left = new GameObject("Left");
        Child(left, "StoneMonster_Idle", Vector3.zero);
        left.AddComponent<MonstorMoveop>();
        float farthest = 0;
        // 600 frames give ten seconds of patrol, and at every frame the left monster must mirror
        // the right one's x exactly.
        for (int frame = 0; frame < 600; frame++)
        {
            Engine.Frame();
            farthest = System.Math.Max(farthest, right.transform.position.x);
            Assert.Equal(-right.transform.position.x, left.transform.position.x, 4);
        }
        // The right monster reaches about 4 at its far end and is back near 3 when the loop stops.
        Assert.InRange(farthest, 3.95f, 4.05f);
        Assert.InRange(right.transform.position.x, 2.9f, 3.1f);
    }

    [Theory]
    [InlineData(-2f)]
    [InlineData(2f)]
    public void TouchingAMonsterEndsTheGame(float monsterX)
    {
        GameObject level = Floor(0, 0);
        Snake(level, new Vector3(0, 1, 0));
        // The monster starts 2 units from the head on either side, with the patrol script whose
        // direction carries it towards the snake.
        GameObject monster = Child(level, "Monster", new Vector3(monsterX, 1, 0));
        Child(monster, "StoneMonster_Idle", Vector3.zero);
        monster.AddComponent<BoxCollider>();
        if (monsterX < 0)
        {
            monster.AddComponent<MonstorMove>();
        }
        else
        {
            monster.AddComponent<MonstorMoveop>();
        }
        Enter();
        // After 100 frames it has not yet touched the head; by 130 the game is lost and the level
        // copy is gone.
        Engine.Frames(100);
        Assert.True(Shown("ScenseManager/1"));
        Engine.Frames(30);
        Assert.True(Shown("Canvas/GameOver"));
        Assert.Null(Find("ScenseManager/1"));
    }

    [Theory]
    [InlineData("ForwordMove", 1, 10, 1, 11, 0, 1)]
    [InlineData("OppositeForwordMove", 1, 12, 1, 11, 0, -1)]
    [InlineData("Upobj", 3, 0, 4, 0, 1, 0)]
    public void PlatformsCarryTheSnakeByTheirOwnStepFromTheFirstFrame(string tag, float platformY, float platformZ, float headY, float headZ, float stepY, float stepZ)
    {
        GameObject level = Level();
        GameObject platform = Cube(level, tag, new Vector3(0, platformY, platformZ));
        if (tag == "ForwordMove")
        {
            platform.AddComponent<ForwordMove>();
        }
        else if (tag == "OppositeForwordMove")
        {
            platform.AddComponent<OppositeForwordMove>();
        }
        else
        {
            platform.AddComponent<UpMove>();
        }
        // A copy with the same tag and component sits ten units along x, so the level holds two
        // such platforms while the head moves by a single step.
        Object.Instantiate(platform, new Vector3(10, platformY, platformZ), Quaternion.identity, level.transform);
        if (tag != "Upobj")
        {
            // The moving platforms get a Plane under the head's cell, while in the Upobj case the
            // head stands straight on the platform.
            Cube(level, "Plane", new Vector3(0, headY - 1, headZ));
        }
        Snake(level, new Vector3(0, headY, headZ));
        Enter();
        // One frame's step is 0.8 / 60 units, about 0.0133, and it lies along the axis of the
        // platform's own motion in the first frame.
        float step = 0.8f / 60;
        AssertNear(new Vector3(0, headY + stepY * step, headZ + stepZ * step), At("Header"));
    }

    [Fact]
    public void ASnakeOnTheGravityPlatformSpinsItsPiecesAndLiftsTheNextUpPlatform()
    {
        GameObject level = Level();
        GameObject gravityPlatform = Cube(level, "Plane", new Vector3(1, 0, 0));
        gravityPlatform.name = "GravityPlatform";
        // At three units wide in x, the GravityPlatform spans all three snake cells at x 0, 1 and
        // 2.
        gravityPlatform.GetComponent<BoxCollider>().size = new Vector3(3, 1, 1);
        Snake(level, new Vector3(0, 1, 0), new Vector3(1, 1, 0), new Vector3(2, 1, 0));
        GameObject gravity = Child(level, "Gravity", new Vector3(0, 0, 10));
        foreach (string piece in new[] { "GravityBar1", "GravityBar2", "GravityHub" })
        {
            Child(gravity, piece, new Vector3(0, 0, 10));
        }
        gravity.AddComponent<GravitySystem>();
        GameObject ups = Child(level, "Ups", new Vector3(0, 0, 20));
        foreach (string up in new[] { "Up1", "Up2", "Up3" })
        {
            Child(ups, up, new Vector3(0, 0, 20));
        }
        ups.AddComponent<UpSystem>();
        Enter();
        // After 290 frames the hub's yaw reads 291 degrees and Up1 is still at rest. Twenty frames
        // later Up1 has risen to y 2 while Up2 stays put.
        Engine.Frames(290);
        Assert.Equal(0, At("Ups/Up1").y);
        Assert.Equal(291, Find("ScenseManager/1/Gravity/GravityHub").transform.eulerAngles.y, 2);
        Engine.Frames(20);
        AssertNear(new Vector3(0, 2, 20), At("Ups/Up1"));
        AssertNear(new Vector3(0, 0, 20), At("Ups/Up2"));
    }

    [Fact]
    public void ReachingTheWinObjectSavesProgressAndShowsTheWinScreen()
    {
        GameObject level = Floor(0, 1);
        // The Win object fills the cell that Forward moves the head into.
        Cube(level, "Win", new Vector3(0, 1, -1));
        Snake(level, new Vector3(0, 1, 0), new Vector3(0, 1, 1));
        Enter();
        Run("click ScenseManager/MoveButton/Forward");
        Assert.True(Shown("Canvas/WinUI"));
        // Progress becomes 2, so level 2's lock image hides and level 3's still shows.
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.False(Find("Canvas/CheckpointUI/2/Image").activeSelf);
        Assert.True(Find("Canvas/CheckpointUI/3/Image").activeSelf);
        Assert.Null(Find("ScenseManager/1"));
        Run("click Canvas/WinUI/Return");
        Assert.True(Shown("Canvas/CheckpointUI"));
        Assert.False(Shown("Canvas/WinUI"));
    }

    [Fact]
    public void ReturnSelectLeavesTheLevelForLevelSelect()
    {
        Snake(Floor(0, 1), new Vector3(0, 1, 0), new Vector3(0, 1, 1));
        Enter();
        Run("click Canvas/ReturnSelectUI/ReturnSelect");
        Assert.Null(Find("ScenseManager/1"));
        // Leaving removes the snake's segments as well as the level copy, so no Body-tagged object
        // is left.
        Assert.Null(GameObject.FindGameObjectWithTag("Body"));
        Assert.True(Shown("Canvas/CheckpointUI"));
        Assert.False(Shown("ScenseManager/MoveButton"));
    }

    [Fact]
    public void DestroyCubeGoesThreeSecondsAfterItsStart()
    {
        GameObject cube = new GameObject("Cube");
        cube.AddComponent<DestroyCube>();
        // Three seconds is 180 frames: the cube still exists after 178 and is gone after 182.
        Engine.Frames(178);
        Assert.True(cube != null);
        Engine.Frames(4);
        Assert.True(cube == null);
    }

    [Fact]
    public void ASegmentRemovesItselfOnlyWhenTold()
    {
        BodyMove kept = new GameObject("Kept").AddComponent<BodyMove>();
        BodyMove gone = new GameObject("Gone").AddComponent<BodyMove>();
        kept.Destroyself(false);
        gone.Destroyself(true);
        Engine.Frame();
        Assert.True(kept.gameObject != null);
        Assert.True(gone.gameObject == null);
    }
}
