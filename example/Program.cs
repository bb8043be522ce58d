/*
 * Shows the library at work: prints a coloured banner, reports the cursor position through pointer
 * arguments in an unsafe block, then echoes keys until Escape.
 */
using System;
using ConsoleLibrary;

unsafe
{
    int x, y, error, key;

    Display.SetBackColor(Color.Blue);
    Display.SetForeColor(Color.Yellow);
    Console.Write(" ConsoleLibrary example ");
    Display.SetBackColor(Color.Black);
    Display.SetForeColor(Color.Lightgrey);
    Console.WriteLine();

    error = Display.GetCursorPosition(&x, &y);
    Console.WriteLine(error == 0 ? $"Cursor at column {x}, row {y}" : $"GetCursorPosition failed with error {error}");

    Keyboard.FlushKeys();
    Console.WriteLine("Press a key to start.");
    Keyboard.Getch();
    Console.WriteLine("Press keys; Escape ends.");
    do
    {
        // Polls every 20 ms so GetKey runs only once a key is waiting.
        while (Keyboard.KbHit() == 0)
        {
            Process.Sleep(20);
        }
        key = Keyboard.GetKey();
        // Named keys print their KeyCode name; others print the character and its code, for
        // example 'a' 97.
        Console.WriteLine(Enum.IsDefined((KeyCode)key) ? ((KeyCode)key).ToString() : $"'{(char)key}' {key}");
    }
    while (key != (int)KeyCode.KeyEscape);
}
