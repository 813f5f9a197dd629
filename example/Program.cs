// The start: builds the menu and the room, then plays them from commands typed on standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Frames run after each command by Idle: 3 × Time.deltaTime seconds, which Engine.Run turns
    /// back into 3 frames.
    /// </summary>
    const int IdleFrames = 3;

    public static void Main()
    {
        Scenes.Register();
        Engine.Load(0);
        string line;
        // Stops at the end of input, or as soon as a command reports that the game has quit.
        while ((line = Console.ReadLine()) != null && Do(line))
        {
        }
    }

    // Carries out one command; false once the game has quit.
    public static bool Do(string line)
    {
        // Splits off the command at the first space only, so "type hello world" keeps "hello
        // world" whole as the argument.
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "", argument = words.Length > 1 ? words[1] : "";
        // A word that is not a number becomes NaN, which the two checks below count as no match,
        // so "mouse 10 x" falls through to the not-a-command message.
        var numbers = Array.ConvertAll(argument.Split(' ', StringSplitOptions.RemoveEmptyEntries),
            n => float.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN);
        bool oneNumber = numbers.Length == 1 && !float.IsNaN(numbers[0]);
        bool twoNumbers = numbers.Length == 2 && !float.IsNaN(numbers[0]) && !float.IsNaN(numbers[1]);
        if (command == "wait" && oneNumber)
        {
            return Engine.Run(numbers[0]) && Idle();
        }
        if (command == "click")
        {
            Input.Press(KeyCode.Mouse0);
        }
        else if (command == "press" && Enum.TryParse(argument, out KeyCode key))
        {
            Input.Press(key);
        }
        else if (command == "type" && argument.Length > 0)
        {
            // Every character but the last is typed and run in a frame of its own, because typed
            // input is cleared at each frame's end. The last one goes with the frame run at the
            // bottom: "type ab" gives 'a' in one frame and 'b' in the final one.
            foreach (char c in argument[..^1])
            {
                Input.Type(c);
                if (!Engine.Frame())
                {
                    return false;
                }
            }
            Input.Type(argument[^1]);
        }
        else if (command == "mouse" && twoNumbers)
        {
            Input.PlaceMouse(numbers[0], numbers[1]);
        }
        else if (command == "turn" && twoNumbers)
        {
            return Turn(numbers[0], numbers[1]);
        }
        else if (command == "look" && Scenes.Objects.TryGetValue(argument, out var target))
        {
            var camera = Camera.main.transform;
            var d = target.transform.position - camera.position;
            // Yaw and pitch of the target as seen from the camera. Pitch is negated, so a target
            // above gives a negative x angle: for d = (0, 1, 1), yaw is 0 and pitch is -45.
            float yaw = MathF.Atan2(d.x, d.z) * 180 / MathF.PI;
            float pitch = -MathF.Asin(d.y / MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z)) * 180 / MathF.PI;
            var now = camera.eulerAngles;
            // Both differences are wrapped into -180..180 so the mouse moves the short way round.
            // A camera at pitch 0 facing that target gets Turn(0, 45).
            return Turn(Signed(yaw - now.y), Signed(now.x) - pitch);
        }
        else
        {
            Console.WriteLine($"not a command: {line}");
            return true;
        }
        // Each handled command other than wait, turn and look ends here: one frame to deliver the
        // input, then the idle frames.
        return Engine.Frame() && Idle();
    }

    // Moves the mouse by (dx, dy) in one frame; the room's camera turns a degree a unit.
    static bool Turn(float dx, float dy)
    {
        Input.MoveMouse(dx, dy);
        bool running = Engine.Frame() && Idle();
        var angles = Camera.main.transform.eulerAngles;
        Console.WriteLine($"camera yaw {angles.y:0.0} pitch {angles.x:0.0}");
        return running;
    }

    static bool Idle() => Engine.Run(IdleFrames * Time.deltaTime);

    /// <summary>
    /// Wraps any angle into -180..180: 350 gives (350 + 540) % 360 - 180 = -10.
    /// </summary>
    static float Signed(float degrees) => (degrees % 360 + 540) % 360 - 180;
}
