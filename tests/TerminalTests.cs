/*
 * Checks the password and combination terminals through one generic builder. Each terminal starts
 * disabled with its pillar frozen, and a proximity script points at it. The player enters that
 * trigger, and the tests press Action, type an entry and read the screen text and the player's
 * controller.
 */
using UnityEngine;
using Xunit;

public class TerminalTests : Host
{
    readonly CharacterController player;

    public TerminalTests() => player = Player();

    /// <summary>
    /// Builds a typed terminal, disabled until its proximity trigger enables it, as the scene does.
    /// </summary>
    T Build<T, TProximity>(string correct) where T : MonoBehaviour, new() where TProximity : MonoBehaviour, new()
    {
        var terminal = Wire(Add<T>());
        // The dynamic casts reach correctPassword, pillarRb and terminalScript by name at run
        // time, because T and TProximity are only known to be MonoBehaviours. A missing member
        // fails when the test runs, not when it compiles.
        terminal.enabled = false;
        ((dynamic)terminal).correctPassword = correct;
        ((dynamic)terminal).pillarRb.isKinematic = true;
        var proximity = Wire(Add<TProximity>());
        ((dynamic)proximity).terminalScript = terminal;
        Enter(proximity, player);
        return terminal;
    }

    static void Use(string typed)
    {
        Press("Action");
        StartRoom.Type(typed);
    }

    /// <summary>
    /// The room boots, and two seconds later the player can move again.
    /// </summary>
    static void AssertBootsAndFreesThePlayer(dynamic terminal)
    {
        AssertBoots(terminal);
        Assert.False(terminal.charController.enabled);
        Engine.Run(2f);
        Assert.True(terminal.charController.enabled);
    }

    [Fact]
    public void ThePasswordTerminalBootsTheRoom()
    {
        var terminal = Build<PasswordTerminal, ProximityPassword>("swordfish");
        Press("Action");
        // Against the password swordfish, typing SwordFishx and holding backspace still boots the
        // room. The trailing x is dropped and the difference in case is accepted, unlike the
        // combination test, where lowercase is refused.
        TypeAndHoldBackspace("SwordFishx");
        AssertBootsAndFreesThePlayer(terminal);
    }

    [Fact]
    public void TheCombinationTerminalBootsTheRoom()
    {
        var terminal = Build<CombinationTerminal, ProximityCombination>("L3-R7");
        Use("L3-R7");
        AssertBootsAndFreesThePlayer(terminal);
    }

    [Fact]
    public void AWrongPasswordIsRefusedAndTheTerminalCanBeUsedAgain()
    {
        var terminal = Build<PasswordTerminal, ProximityPassword>("swordfish");
        Use("marlin");
        Assert.Equal("  INCORRECT\n   PASSWORD", terminal.screenText.text);
        // A wrong password leaves the player's controller enabled, and the terminal accepts a
        // second attempt.
        Assert.True(terminal.charController.enabled);
        Use("swordfish");
        Assert.Equal("    BOOTING...\n   PLEASE WAIT", terminal.screenText.text);
    }

    [Fact]
    public void ACombinationInTheWrongCaseIsRefusedAndTheTerminalCanBeUsedAgain()
    {
        var terminal = Build<CombinationTerminal, ProximityCombination>("L3-R7");
        Use("l3-r7");
        Assert.Equal("  INCORRECT\nCOMBINATION", terminal.screenText.text);
        Use("L3-R7");
        Assert.Equal("    BOOTING...\n   PLEASE WAIT", terminal.screenText.text);
    }
}
