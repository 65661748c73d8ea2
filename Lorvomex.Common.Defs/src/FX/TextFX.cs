/*
 * Plays a line-by-line text script on the console as an animated sequence. Each line carries a
 * command between two semicolons followed by its argument, and Play passes it to a private handler
 * that types, writes, colors, moves the cursor, scrolls, resizes or pauses. Console colors, cursor
 * size and window and buffer sizes are saved before playback and restored afterwards, and any
 * exception ends playback with a short message. Write commands accept inline color markup and wrap
 * long text with a red marker, while line feeds drive a counter that can pause output page by
 * page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;

namespace Lorvomex.Common.Defs.FX
{
    /// <summary>
    /// Bardzo pyszine F-x strukturalne do generowania sekwencji tekstowych
    /// </summary>
    public class TextFX
    {
        /// <summary>
        /// Holds the script given to the constructor; Play consumes it, so a second Play on the
        /// same instance finds no lines left.
        /// </summary>
        private TextReader reader;
        /// <summary>
        /// Delay used by the type commands after every character, and by the say commands after
        /// spaces and punctuation only. The tspeed command sets it in milliseconds; the default is
        /// 50 ms.
        /// </summary>
        private TimeSpan typingSpeed = new TimeSpan(0, 0, 0,0, 50);
        /// <summary>
        /// Number of top rows that scrollup leaves in place, set by the header command.
        /// </summary>
        private int headerHeight = 0;
        /// <summary>
        /// When true, a line feed past the window height minus two pauses output with
        /// autoPagingText until a key is pressed.
        /// </summary>
        private bool autoPaging = false;
        /// <summary>
        /// Line feeds since the last page pause or cursor jump; _EndPageNow, _GotoX and _GotoY
        /// reset it.
        /// </summary>
        private int autoPageCounter = 0;
        private string autoPagingText = "[Naciśnij dowolny przycisk aby kontynuować...]";
        
        /// <summary>
        /// Begin and end markers are the same string, so a segment's meaning comes only from how
        /// many :: separators it holds, not from whether it sat inside the markers.
        /// </summary>
        private const string PARSE_INLINE_BEGIN = "**";
        private const string PARSE_INLINE_END = "**";
        private const string PARSE_INLINE_SEPA = "::";

        /// <summary>
        /// One run of text together with the colors it is written in, as produced by
        /// _ParseMnemonic.
        /// </summary>
        private class Mnemo
        {
            public string text;
            public ConsoleColor foreColor;
            public ConsoleColor backColor;

            public Mnemo(ConsoleColor foreColor, ConsoleColor backColor, string text)
            {
                this.text = text;
                this.foreColor = foreColor;
                this.backColor = backColor;
            }
        }

        /// <summary>
        /// Console state captured by _PushConsole and written back by _PopConsole; width and height
        /// hold the window size.
        /// </summary>
        private ConsoleColor prevForeColor;
        private ConsoleColor prevBackColor;

        private int width;
        private int height;
        private int prevCursorSize;
        private int prevBufWidth;
        private int prevBufHeight;

        /// <summary>
        /// Klasa TextFX
        /// </summary>
        /// <param name="ave">Sekwencja tekstowa</param>
        public TextFX(string ave)
        {
            reader = new StringReader(ave);
        }

        /// <summary>
        /// Odgrywa całą sekwencję na standardowym wyjściu konsoli
        /// </summary>
        public void Play()
        {
            // The snapshot must be taken before the first command, because commands change the
            // colors and sizes that _PopConsole restores.
            this._PushConsole();
            try
            {
                string curLine = string.Empty;
                while ((curLine = reader.ReadLine()) != null)
                {
                    // Keys are checked once per script line. Enter, Escape, Space, Q and X stop
                    // playback, and the finally block still restores the console; any other key is
                    // read and discarded.
                    if (Console.KeyAvailable)
                    {
                        switch (Console.ReadKey(true).Key)
                        {
                            case ConsoleKey.Enter:
                            case ConsoleKey.Escape:
                            case ConsoleKey.Spacebar:
                            case ConsoleKey.Q:
                            case ConsoleKey.X:
                                return;
                        }
                    }

                    // Lines starting with //, empty lines and single-tab lines are skipped. A line
                    // of spaces goes on to _GetCommand, which returns an empty command for it.
                    if (curLine.StartsWith("//") || 
                        string.IsNullOrEmpty(curLine) ||
                        curLine == Environment.NewLine ||
                        curLine == "\t")
                        continue;

                    // Cuts the ;command; part out of curLine and leaves the argument; for example,
                    // ";wait;500" yields "wait" with curLine set to "500".
                    string curCommand = this._GetCommand(ref curLine);

                    switch (curCommand.ToLower())
                    {
                        case "": break;
                        case "pageend":
                            this._EndPageNow();
                            break;
                        case "autopaging":
                            this._SetAutoPaging(curLine);
                            break;
                        case "autopagingtext":
                            this._SetAutoPagingText(curLine);
                            break;
                        case "waitanykey":
                            this._WaitForKey();
                            break;
                        case "sizex":
                            this._SetWidth(curLine);
                            break;
                        case "sizey":
                            this._SetHeight(curLine);
                            break;
                        case "header":
                            this._SetHeader(curLine);
                            break;
                        case "scrollup":
                            this._ScrollScreen(curLine);
                            break;
                        case "type":
                            this._TypeAtCursor(curLine);
                            break;
                        case "typeline":
                            this._TypeLineAtCursor(curLine);
                            break;
                        case "write":
                            this._WriteAtCursor(curLine);
                            break;
                        case "writeline":
                            this._WriteLineAtCursor(curLine);
                            break;
                        case "say":
                            this._SayAtCursor(curLine);
                            break;
                        case "sayline":
                            this._SayLineAtCursor(curLine);
                            break;
                        case "fcolor":
                            this._SetForeColor(curLine);
                            break;
                        case "bcolor":
                            this._SetBackColor(curLine);
                            break;
                        case "lf":
                            this._LF();
                            break;
                        case "cr":
                            this._CR();
                            break;
                        case "cleanline":
                            this._CleanLine();
                            break;
                        case "clean":
                            this._Clean();
                            break;
                        case "tspeed":
                            this._SetTypeSpeed(curLine);
                            break;
                        case "wait":
                            this._Wait(curLine);
                            break;
                        case "gotox":
                            this._GotoX(curLine);
                            break;
                        case "gotoy":
                            this._GotoY(curLine);
                            break;
                        case "back":
                            this._B();
                            break;
                        case "backspace":
                            this._Backspace(curLine);
                            break;
                        // An unknown command name throws, and the catch below turns that into the
                        // fault message and ends playback.
                        default:
                            throw new System.Exception("Unknown command: " + curCommand);
                    }
                }
            }
            catch (Exception ex)
            {
                // This message is wiped by Console.Clear in _PopConsole once the five-second pause
                // ends.
                Console.WriteLine("Sorry, General Projection Fault :o(");
                Console.WriteLine(ex.Message);
                System.Threading.Thread.Sleep(5000);
            }
            finally
            {
                this._PopConsole();
            }
        }

        /// <summary>
        /// Writes the prompt through the inline markup so it appears in magenta, waits for a key,
        /// moves to a new line and restarts the page count. The WriteLine here bypasses _LF, so it
        /// is not counted.
        /// </summary>
        private void _EndPageNow()
        {
            this._WriteAtCursor("**" + String.Format(("magenta{1}{0}"), this.autoPagingText, PARSE_INLINE_SEPA) + "**");
            Console.ReadKey();
            Console.WriteLine();
            this.autoPageCounter = 0;
        }

        /// <summary>
        /// Takes the argument exactly as given, including any surrounding spaces.
        /// </summary>
        private void _SetAutoPagingText(string line)
        {
            this.autoPagingText = line;
        }

        private void _SetAutoPaging(string line)
        {
            // Accepts true or false in any letter case; any other value throws after TryParse has
            // set the flag to false.
            if (!bool.TryParse(line, out this.autoPaging))
                throw new Exception("Unknown AutoPaging value");
        }

        private void _WaitForKey()
        {
            Console.ReadKey();
        }

        private void _Clean()
        {
            Console.Clear();
        }

        /// <summary>
        /// Paces output at word boundaries only: letters print at once, and the delay follows each
        /// separator or punctuation mark.
        /// </summary>
        private void _SayLineAtCursor(string line)
        {
            this._SayAtCursor(line);
            this._CR();
            this._LF();
        }

        private void _SayAtCursor(string line)
        {
            foreach (char c in line)
            {
                Console.Write(c);
                if (char.IsSeparator(c) || char.IsPunctuation(c))
                    Thread.Sleep(this.typingSpeed);
            }

        }

        /// <summary>
        /// The argument is a count that defaults to 1 when empty; int.Parse throws on text that is
        /// not a number.
        /// </summary>
        private void _Backspace(string line)
        {
            int count =
                string.IsNullOrEmpty(line) ? 1 : int.Parse(line);

            for (int i = 0; i < count; i++)
                this._Backspace();
        }


        /// <summary>
        /// Moves back, overwrites the character with a space (paced like type) and moves back
        /// again, so the cursor ends where the erased character was.
        /// </summary>
        private void _Backspace() 
        {
            this._B();
            this._TypeAtCursor(" ");
            this._B();
        }


        private void _WriteLineAtCursor(string line)
        {
            this._WriteAtCursor(line);
            this._CR();
            this._LF();
        }

        private void _WriteAtCursor(string line)
        {
            // Tabs become two spaces, so the width counting matches the characters actually
            // written.
            line = line.Replace("\t", "  ");
            int maxw = Console.WindowWidth -2;

            // Columns used so far in this call across all segments; it starts at zero regardless
            // of the cursor's real column.
            int counter = 0;

            foreach (Mnemo mnemo in this._ParseMnemonic(line))
            {
                ConsoleColor oldFore = Console.ForegroundColor;
                ConsoleColor oldBack = Console.BackgroundColor;
                try
                {
                    Console.ForegroundColor = mnemo.foreColor;
                    Console.BackgroundColor = mnemo.backColor;

                    string text = mnemo.text;
                    List<string> lines = new List<string>();

                    while (text.Length > 0)
                    {
                        // Room left on the current line. Example: with a window width of 80,
                        // counter at 0 and a 100-character segment, the first chunk is 78
                        // characters and counter resets to 0; the second chunk is 22 and counter
                        // becomes 22 for the next segment.
                        maxw = Console.WindowWidth - 2 - counter;

                        int currMaxw = 0;
                        bool cutted = false;
                        if (text.Length > maxw)
                        {
                            currMaxw = maxw;
                            cutted = true;
                        }
                        else
                            currMaxw = text.Length;
                            
                        lines.Add(text.Substring(0, currMaxw));
                        text = text.Remove(0, currMaxw);

                        counter += currMaxw;
                        // A cut chunk fills its line, so the next chunk starts at column zero.
                        if (cutted)
                            counter = 0;
                    }

                    int ixl = 1;

                    foreach (string l in lines)
                    {
                        // Before each continuation chunk, a red > is written after the previous
                        // chunk, followed by a line feed that also counts toward auto paging.
                        if (ixl > 1)
                        {
                            this._WriteAtCursor(PARSE_INLINE_BEGIN + "red" + PARSE_INLINE_SEPA + ">"
                                + PARSE_INLINE_END);
                            this._LF();
                        }

                        Console.Write(l);
                        ixl++;
                    }

                }
                finally
                {
                    // Colors are restored even if writing throws.
                    Console.BackgroundColor = oldBack;
                    Console.ForegroundColor = oldFore;
                }
            }
        }

        /// <summary>
        /// Splits the line on ** and each piece on ::, dropping empty pieces. One value is text in
        /// the current colors; two are foreground and text; three are foreground, background and
        /// text. With more values, everything from the third on is joined with no separator, so
        /// extra :: in the text disappear. Example: "Hi **red::there**" gives "Hi " in the current
        /// colors and "there" in red. A plain piece containing :: is read as a color name, and
        /// Enum.Parse throws if it is not one.
        /// </summary>
        private List<Mnemo> _ParseMnemonic(string line)
        {
            List<Mnemo> res = new List<Mnemo>();

            string[] parts = line.Split(new string[] {PARSE_INLINE_BEGIN, PARSE_INLINE_END }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string part in parts)
            {
                string[] values = part.Split(new string[] {PARSE_INLINE_SEPA }, StringSplitOptions.RemoveEmptyEntries);
                switch (values.Length)
                {
                    case 0: break;
                    case 1:
                        res.Add(new Mnemo(
                            Console.ForegroundColor, Console.BackgroundColor,
                            values[0]
                            ));
                        break;
                    case 2:
                        res.Add(new Mnemo(
                            (ConsoleColor)Enum.Parse(typeof(ConsoleColor), values[0], true),
                            Console.BackgroundColor,
                            values[1]
                            ));
                        break;
                    case 3:
                        res.Add(new Mnemo(
                            (ConsoleColor)Enum.Parse(typeof(ConsoleColor), values[0], true),
                            (ConsoleColor)Enum.Parse(typeof(ConsoleColor), values[1], true),
                            values[2]
                            ));
                        break;
                    default:
                        values[2] = string.Join("", values, 2, values.Length - 2);
                        goto case 3;
                }


            }

            return res;
        }

        private void _TypeLineAtCursor(string line)
        {
            this._TypeAtCursor(line);
            this._CR();
            this._LF();
        }

        /// <summary>
        /// The backspace character moves the cursor one column left without erasing anything.
        /// </summary>
        private void _B()
        {
            Console.Write('\b');
        }

        /// <summary>
        /// The window may not be wider than the buffer. Growing therefore sets the buffer first,
        /// and shrinking sets the window first; the other order throws.
        /// </summary>
        private void _SetWidth(string line)
        {
            int w = int.Parse(line);
            if (w > Console.WindowWidth)
            {
                Console.BufferWidth = w;
                Console.WindowWidth = w;
            }
            else
            {
                Console.WindowWidth = w;
                Console.BufferWidth = w;
            }
        }

        /// <summary>
        /// Same ordering as _SetWidth, applied to the window and buffer height.
        /// </summary>
        private void _SetHeight(string line)
        {
            int w = int.Parse(line);
            if (w > Console.WindowHeight)
            {
                Console.BufferHeight = w;
                Console.WindowHeight = w;
            }
            else
            {
                Console.WindowHeight = w;
                Console.BufferHeight = w;
            }
        }

        /// <summary>
        /// Jumping the cursor restarts the auto-paging count.
        /// </summary>
        private void _GotoX(string line)
        {
            Console.CursorLeft = int.Parse(line);
            this.autoPageCounter = 0;
        }

        private void _GotoY(string line)
        {
            Console.CursorTop = int.Parse(line);
            this.autoPageCounter = 0;
        }

        /// <summary>
        /// The argument is a pause in milliseconds.
        /// </summary>
        private void _Wait(string line)
        {
            Thread.Sleep(int.Parse(line));
        }

        /// <summary>
        /// Writes one space fewer than the window width, so the cursor does not wrap to the next
        /// line. The carriage returns before and after leave the cursor at column zero of the
        /// blanked line.
        /// </summary>
        private void _CleanLine()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(' ', Console.WindowWidth - 1);
            this._CR();
            Console.Write(sb);
            this._CR();
        }

        private void _CR()
        {
            Console.Write('\r');
        }

        /// <summary>
        /// The argument is in milliseconds and applies to later type, say and backspace output.
        /// </summary>
        private void _SetTypeSpeed(string line)
        {
            this.typingSpeed = new TimeSpan(0, 0, 0, 0, int.Parse(line));
        }

        /// <summary>
        /// The count defaults to 1; each step moves the area below the header up by one row.
        /// </summary>
        private void _ScrollScreen(string line)
        {
            int count =
                string.IsNullOrEmpty(line) ? 1 : int.Parse(line);

            for (int i = 0; i < count; i++)
                this._ScrollScreen();
        }

        /// <summary>
        /// Przewija ekran poniżej nagłówka o jedną linię w górę
        /// </summary>
        private void _ScrollScreen()
        {
            // Nowy stan macierzy
            Console.MoveBufferArea(0, headerHeight+1,Console.WindowWidth, Console.WindowHeight - headerHeight - 1,
                                                            0,headerHeight);

        }

        /// <summary>
        /// Every line feed counts toward the page. With auto paging on and a 25-row window, the
        /// 24th feed since the last reset shows the prompt.
        /// </summary>
        private void _LF()
        {
            Console.Write('\n');
            this.autoPageCounter++;

            if (this.autoPaging && this.autoPageCounter > (Console.WindowHeight -2))
                this._EndPageNow();
        }

        private void _SetBackColor(string line)
        {
            // Color names are matched case-insensitively against ConsoleColor; an unknown name
            // throws.
            Console.BackgroundColor = (ConsoleColor)Enum.Parse(typeof(ConsoleColor), line, true);
        }

        private void _SetForeColor(string line)
        {
            Console.ForegroundColor = (ConsoleColor)Enum.Parse(typeof(ConsoleColor), line, true);
        }

        private void _SetHeader(string line)
        {
            headerHeight = int.Parse(line);
        }

        /// <summary>
        /// Pauses after every character, spaces included.
        /// </summary>
        private void _TypeAtCursor(string s)
        {
            foreach (char c in s)
            {
                Console.Write(c);
                Thread.Sleep(typingSpeed);
            }
        }

        /// <summary>
        /// Wyszukuje i zwraca komendę pomiędzy znakami ';' w podanym ciagu znaków
        /// </summary>
        /// <param name="line">Ciąg znaków</param>
        /// <returns>Komenda</returns>
        private string _GetCommand(ref string line)
        {
            // A whitespace-only line yields no command.
            if (this._CheckIsEmpty(line))
                return string.Empty;

            int indexStart = line.IndexOf(';', 0);

            // Both semicolons are required, so a line of plain text without a command throws and
            // ends playback.
            if (indexStart < 0)
                throw new Exception("Command not known");

            int indexEnd = line.IndexOf(';', indexStart + 1);

            if (indexEnd < 0)
                throw new Exception("Command not known");

            string command = line.Substring(
                indexStart,
                indexEnd - indexStart + 1
                ); ;

            // Czyszczenie linii

            line = line.Remove(indexStart, indexEnd - indexStart + 1);

            // Zwrócenie komendy wyciętej ze średników
            return command.Substring(1, command.Length - 2).ToLower();
        }

        /// <summary>
        /// Sprawdza komendę na puste znaki
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        private bool _CheckIsEmpty(string line)
        {
            foreach (char c in line)
            {
                if (!char.IsWhiteSpace(c))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// First shrinks the window to its saved size where it is now larger, since a buffer cannot
        /// be made smaller than the window. It then sets the buffers and window back exactly and
        /// clears the screen.
        /// </summary>
        private void _PopConsole()
        {
            Console.CursorSize = this.prevCursorSize;
            if (this.width < Console.WindowWidth)
                Console.WindowWidth = this.width;
            if (this.height < Console.WindowHeight)
                Console.WindowHeight = this.height;
            Console.ForegroundColor = this.prevForeColor;
            Console.BackgroundColor = this.prevBackColor;
            Console.BufferWidth = this.prevBufWidth;
            Console.BufferHeight= this.prevBufHeight;
            Console.WindowWidth = this.width;
            Console.WindowHeight = this.height;
            Console.Clear();
        }

        private void _PushConsole()
        {
            this.prevCursorSize = Console.CursorSize;
            this.prevForeColor = Console.ForegroundColor;
            this.prevBackColor = Console.BackgroundColor;
            this.width = Console.WindowWidth;
            this.height = Console.WindowHeight;
            this.prevBufWidth = Console.BufferWidth;
            this.prevBufHeight = Console.BufferHeight;

            // A cursor size of 100 shows a full-cell block during playback.
            Console.CursorSize = 100;
        }
    }
}
