namespace System.Text.RegularExpressions.Generated
{
    using System;
    using System.Buffers;
    using System.Collections;
    using System.CodeDom.Compiler;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Custom Regex-derived type matching a process id with an optional case-insensitive "pid:" prefix.
    /// </summary>
    [GeneratedCode("System.Text.RegularExpressions.Generator", "10.0.14.37416")]
    internal sealed class ProcessIdRegex : Regex
    {
        private ProcessIdRegex()
        {
            pattern = "^(?:pid:\\s*)?(\\d+)";
            roptions = RegexOptions.IgnoreCase;
            ValidateMatchTimeout(RegexRuntimeHelpers.s_defaultTimeout);
            internalMatchTimeout = RegexRuntimeHelpers.s_defaultTimeout;
            factory = new RunnerFactory();
            capsize = 2;
        }

        /// <summary>Cached, thread-safe singleton instance.</summary>
        internal static readonly ProcessIdRegex Instance = new();

        /// <summary>Provides a factory for creating <see cref="RegexRunner"/> instances to be used by methods on <see cref="System.Text.RegularExpressions.Regex"/>.</summary>
        private sealed class RunnerFactory : RegexRunnerFactory
        {
            /// <summary>Creates an instance of a <see cref="RegexRunner"/> used by methods on <see cref="System.Text.RegularExpressions.Regex"/>.</summary>
            protected override RegexRunner CreateInstance() => new Runner();

            /// <summary>Provides the runner that contains the custom logic implementing the specified regular expression.</summary>
            private sealed class Runner : RegexRunner
            {
                /// <summary>Scan the <paramref name="inputSpan"/> starting from base.runtextstart for the next match.</summary>
                /// <param name="inputSpan">The text being scanned by the regular expression.</param>
                protected override void Scan(ReadOnlySpan<char> inputSpan)
                {
                    if (TryFindNextPossibleStartingPosition(inputSpan) &&
                        !TryMatchAtCurrentPosition(inputSpan))
                    {
                        runtextpos = inputSpan.Length;
                    }
                }

                /// <summary>Search <paramref name="inputSpan"/> starting from base.runtextpos for the next location a match could possibly start.</summary>
                /// <param name="inputSpan">The text being scanned by the regular expression.</param>
                /// <returns>true if a possible match was found; false if no more matches are possible.</returns>
                private bool TryFindNextPossibleStartingPosition(ReadOnlySpan<char> inputSpan)
                {
                    int pos = runtextpos;
                    if ((uint)pos < (uint)inputSpan.Length && pos == 0)
                    {
                        return true;
                    }

                    runtextpos = inputSpan.Length;
                    return false;
                }

                /// <summary>Determine whether <paramref name="inputSpan"/> at base.runtextpos is a match for the regular expression.</summary>
                /// <param name="inputSpan">The text being scanned by the regular expression.</param>
                /// <returns>true if the regular expression matches at the current position; otherwise, false.</returns>
                private bool TryMatchAtCurrentPosition(ReadOnlySpan<char> inputSpan)
                {
                    // Local copies of frequently accessed fields for better performance
                    int runtextpos = this.runtextpos;
                    int originalruntextpos = runtextpos;
                    int startingPos;
                    int pos;
                    int num = 0;
                    int stackpos = 0;

                    // Grab the remaining text to parse and store it into a span.
                    ReadOnlySpan<char> slice = inputSpan.Slice(runtextpos);

                    if (runtextpos != 0)
                    {
                        UncaptureUntil(0);
                        return false;
                    }

                    /* ^(?:pid:\s*)? */
                    RegexRuntimeHelpers.StackPush(ref runstack, ref stackpos, Crawlpos(), runtextpos);
                    num++;
                    bool backtrack = true;
                    if ((uint)slice.Length >= 4 && MemoryExtensions.StartsWith(slice, "pid:".AsSpan(), StringComparison.OrdinalIgnoreCase))
                    {
                        int i_greedy = 4;
                        while ((uint)i_greedy < (uint)slice.Length && char.IsWhiteSpace(slice[i_greedy]))
                        {
                            i_greedy++;
                        }

                        slice = slice.Slice(i_greedy);
                        runtextpos += i_greedy;
                        backtrack = false;
                    }

                    while (true)
                    {
                        if (backtrack)
                        {
                            if (--num < 0)
                            {
                                UncaptureUntil(0);
                                return false;
                            }
                            runtextpos = runstack![--stackpos];
                            UncaptureUntil(runstack[--stackpos]);
                            slice = inputSpan.Slice(runtextpos);
                        }
                        backtrack = true;

                        /* (\d+) */
                        startingPos = runtextpos;
                        pos = 0;
                        while ((uint)pos < (uint)slice.Length && char.IsDigit(slice[pos]))
                        {
                            pos++;
                        }
                        if (pos == 0)
                        {
                            continue;
                        }

                        slice = slice.Slice(pos);
                        runtextpos += pos;
                        Capture(1, startingPos, runtextpos);
                        this.runtextpos = runtextpos;
                        Capture(0, originalruntextpos, runtextpos);
                        return true;
                    }
                }

                /// <summary>Undo captures until it reaches the specified capture position.</summary>
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                private void UncaptureUntil(int capturePosition)
                {
                    while (Crawlpos() > capturePosition)
                    {
                        Uncapture();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Custom Regex-derived type matching a duration such as "1 day, 2:03:04.5".
    /// </summary>
    [GeneratedCode("System.Text.RegularExpressions.Generator", "10.0.14.37416")]
    internal sealed class DurationRegex : Regex
    {
        private DurationRegex()
        {
            pattern = "^(?:(?<d>\\d+) days?, )?(?<h>\\d+):(?<m>\\d{2}):(?<s>\\d{2})(?:\\.(?<f>\\d+))?$";
            roptions = RegexOptions.None;
            ValidateMatchTimeout(RegexRuntimeHelpers.s_defaultTimeout);
            internalMatchTimeout = RegexRuntimeHelpers.s_defaultTimeout;
            factory = new RunnerFactory();
            Hashtable caps = new()
            {
                { "0", 0 },
                { "d", 1 },
                { "f", 5 },
                { "h", 2 },
                { "m", 3 },
                { "s", 4 },
            };
            CapNames = caps;
            capslist = new[] { "0", "d", "h", "m", "s", "f" };
            capsize = 6;
        }

        /// <summary>Cached, thread-safe singleton instance.</summary>
        internal static readonly DurationRegex Instance = new();

        /// <summary>Provides a factory for creating <see cref="RegexRunner"/> instances to be used by methods on <see cref="System.Text.RegularExpressions.Regex"/>.</summary>
        private sealed class RunnerFactory : RegexRunnerFactory
        {
            /// <summary>Creates an instance of a <see cref="RegexRunner"/> used by methods on <see cref="System.Text.RegularExpressions.Regex"/>.</summary>
            protected override RegexRunner CreateInstance() => new Runner();

            /// <summary>Provides the runner that contains the custom logic implementing the specified regular expression.</summary>
            private sealed class Runner : RegexRunner
            {
                /// <summary>Scan the <paramref name="inputSpan"/> starting from base.runtextstart for the next match.</summary>
                /// <param name="inputSpan">The text being scanned by the regular expression.</param>
                protected override void Scan(ReadOnlySpan<char> inputSpan)
                {
                    if (TryFindNextPossibleStartingPosition(inputSpan) &&
                        !TryMatchAtCurrentPosition(inputSpan))
                    {
                        runtextpos = inputSpan.Length;
                    }
                }

                /// <summary>Search <paramref name="inputSpan"/> starting from base.runtextpos for the next location a match could possibly start.</summary>
                /// <param name="inputSpan">The text being scanned by the regular expression.</param>
                /// <returns>true if a possible match was found; false if no more matches are possible.</returns>
                private bool TryFindNextPossibleStartingPosition(ReadOnlySpan<char> inputSpan)
                {
                    int pos = runtextpos;
                    if (pos <= inputSpan.Length - 7 && pos == 0)
                    {
                        return true;
                    }

                    runtextpos = inputSpan.Length;
                    return false;
                }

                /// <summary>Determine whether <paramref name="inputSpan"/> at base.runtextpos is a match for the regular expression.</summary>
                /// <param name="inputSpan">The text being scanned by the regular expression.</param>
                /// <returns>true if the regular expression matches at the current position; otherwise, false.</returns>
                private bool TryMatchAtCurrentPosition(ReadOnlySpan<char> inputSpan)
                {
                    // Local copies of frequently accessed fields for better performance
                    int runtextpos = this.runtextpos;
                    int originalruntextpos = runtextpos;

                    // Grab the remaining text to parse and store it into a span.
                    ReadOnlySpan<char> slice = inputSpan.Slice(runtextpos);

                    // Declare some local variables to keep track of match state
                    int pos, num, loop_iteration,
                        d_starting_pos, h_starting_pos, m_starting_pos, s_starting_pos, f_starting_pos;
                    int stackpos = 0;

                    if (runtextpos != 0)
                    {
                        UncaptureUntil(0);
                        return false;
                    }

                    /* ^(?:(?<d>\d+) days?, )? */
                    num = 0;
                    RegexRuntimeHelpers.StackPush(ref runstack, ref stackpos, Crawlpos(), runtextpos);
                    num++;
                    bool backtrackDays = true;
                    d_starting_pos = runtextpos;
                    pos = 0;
                    while ((uint)pos < (uint)slice.Length && char.IsDigit(slice[pos]))
                    {
                        pos++;
                    }
                    if (pos != 0)
                    {
                        slice = slice.Slice(pos);
                        runtextpos += pos;
                        Capture(1, d_starting_pos, runtextpos);
                        if (MemoryExtensions.StartsWith(slice, " day".AsSpan()))
                        {
                            if ((uint)slice.Length > 4 && slice[4] == 's')
                            {
                                slice = slice.Slice(1);
                                runtextpos++;
                            }

                            if (MemoryExtensions.StartsWith(slice.Slice(4), ", ".AsSpan()))
                            {
                                runtextpos += 6;
                                slice = inputSpan.Slice(runtextpos);
                                backtrackDays = false;
                            }
                        }
                    }

                    while (true)
                    {
                        if (backtrackDays)
                        {
                            if (--num < 0)
                            {
                                UncaptureUntil(0);
                                return false;
                            }
                            runtextpos = runstack![--stackpos];
                            UncaptureUntil(runstack[--stackpos]);
                            slice = inputSpan.Slice(runtextpos);
                        }
                        backtrackDays = true;

                        /* (?<h>\d+) */
                        h_starting_pos = runtextpos;
                        pos = 0;
                        while ((uint)pos < (uint)slice.Length && char.IsDigit(slice[pos]))
                        {
                            pos++;
                        }
                        if (pos == 0)
                        {
                            continue;
                        }

                        slice = slice.Slice(pos);
                        runtextpos += pos;
                        Capture(2, h_starting_pos, runtextpos);
                        if (slice.IsEmpty || slice[0] != ':')
                        {
                            continue;
                        }
                        runtextpos++;
                        slice = inputSpan.Slice(runtextpos);

                        /* (?<m>\d{2}) */
                        m_starting_pos = runtextpos;
                        if ((uint)slice.Length < 2 || !char.IsDigit(slice[0]) || !char.IsDigit(slice[1]))
                        {
                            continue;
                        }
                        runtextpos += 2;
                        slice = inputSpan.Slice(runtextpos);
                        Capture(3, m_starting_pos, runtextpos);
                        if (slice.IsEmpty || slice[0] != ':')
                        {
                            continue;
                        }
                        runtextpos++;
                        slice = inputSpan.Slice(runtextpos);

                        /* (?<s>\d{2}) */
                        s_starting_pos = runtextpos;
                        if ((uint)slice.Length < 2 || !char.IsDigit(slice[0]) || !char.IsDigit(slice[1]))
                        {
                            continue;
                        }
                        runtextpos += 2;
                        slice = inputSpan.Slice(runtextpos);
                        Capture(4, s_starting_pos, runtextpos);

                        /* (?:\.(?<f>\d+))? */
                        loop_iteration = 0;
                        RegexRuntimeHelpers.StackPush(ref runstack, ref stackpos, Crawlpos(), runtextpos);
                        loop_iteration++;
                        bool backtrackFraction = true;
                        if (!slice.IsEmpty && slice[0] == '.')
                        {
                            runtextpos++;
                            slice = inputSpan.Slice(runtextpos);
                            f_starting_pos = runtextpos;
                            pos = 0;
                            while ((uint)pos < (uint)slice.Length && char.IsDigit(slice[pos]))
                            {
                                pos++;
                            }
                            if (pos != 0)
                            {
                                slice = slice.Slice(pos);
                                runtextpos += pos;
                                Capture(5, f_starting_pos, runtextpos);
                                backtrackFraction = false;
                            }
                        }

                        while (true)
                        {
                            if (backtrackFraction)
                            {
                                if (--loop_iteration < 0)
                                {
                                    break;
                                }
                                runtextpos = runstack![--stackpos];
                                UncaptureUntil(runstack[--stackpos]);
                                slice = inputSpan.Slice(runtextpos);
                            }
                            backtrackFraction = true;

                            /* $ anchor */
                            if (runtextpos < inputSpan.Length - 1 || (uint)runtextpos < (uint)inputSpan.Length && inputSpan[runtextpos] != '\n')
                            {
                                continue;
                            }
                            this.runtextpos = runtextpos;
                            Capture(0, originalruntextpos, runtextpos);
                            return true;
                        }
                    }
                }

                /// <summary>Undo captures until it reaches the specified capture position.</summary>
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                private void UncaptureUntil(int capturePosition)
                {
                    while (Crawlpos() > capturePosition)
                    {
                        Uncapture();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Custom Regex-derived type matching a duration given in seconds, such as "12.5s".
    /// </summary>
    [GeneratedCode("System.Text.RegularExpressions.Generator", "10.0.14.37416")]
    internal sealed class SecondsRegex : Regex
    {
        private SecondsRegex()
        {
            pattern = "^(\\d+(?:\\.\\d+)?)\\s*s$";
            roptions = RegexOptions.None;
            ValidateMatchTimeout(RegexRuntimeHelpers.s_defaultTimeout);
            internalMatchTimeout = RegexRuntimeHelpers.s_defaultTimeout;
            factory = new RunnerFactory();
            capsize = 2;
        }

        /// <summary>Cached, thread-safe singleton instance.</summary>
        internal static readonly SecondsRegex Instance = new();

        /// <summary>Provides a factory for creating <see cref="RegexRunner"/> instances to be used by methods on <see cref="System.Text.RegularExpressions.Regex"/>.</summary>
        private sealed class RunnerFactory : RegexRunnerFactory
        {
            /// <summary>Creates an instance of a <see cref="RegexRunner"/> used by methods on <see cref="System.Text.RegularExpressions.Regex"/>.</summary>
            protected override RegexRunner CreateInstance() => new Runner();

            /// <summary>Provides the runner that contains the custom logic implementing the specified regular expression.</summary>
            private sealed class Runner : RegexRunner
            {
                /// <summary>Scan the <paramref name="inputSpan"/> starting from base.runtextstart for the next match.</summary>
                /// <param name="inputSpan">The text being scanned by the regular expression.</param>
                protected override void Scan(ReadOnlySpan<char> inputSpan)
                {
                    if (TryFindNextPossibleStartingPosition(inputSpan) &&
                        !TryMatchAtCurrentPosition(inputSpan))
                    {
                        runtextpos = inputSpan.Length;
                    }
                }

                /// <summary>Search <paramref name="inputSpan"/> starting from base.runtextpos for the next location a match could possibly start.</summary>
                /// <param name="inputSpan">The text being scanned by the regular expression.</param>
                /// <returns>true if a possible match was found; false if no more matches are possible.</returns>
                private bool TryFindNextPossibleStartingPosition(ReadOnlySpan<char> inputSpan)
                {
                    int pos = runtextpos;
                    if (pos <= inputSpan.Length - 2 && pos == 0)
                    {
                        return true;
                    }

                    runtextpos = inputSpan.Length;
                    return false;
                }

                /// <summary>Determine whether <paramref name="inputSpan"/> at base.runtextpos is a match for the regular expression.</summary>
                /// <param name="inputSpan">The text being scanned by the regular expression.</param>
                /// <returns>true if the regular expression matches at the current position; otherwise, false.</returns>
                private bool TryMatchAtCurrentPosition(ReadOnlySpan<char> inputSpan)
                {
                    // Local copies of frequently accessed fields for better performance
                    int runtextpos = this.runtextpos;
                    int originalruntextpos = runtextpos;

                    // Grab the remaining text to parse and store it into a span.
                    ReadOnlySpan<char> slice = inputSpan.Slice(runtextpos);

                    // Declare some local variables to keep track of match state
                    int pos, startingPos, charloop_starting_pos, charloop_ending_pos, capturePos, num;
                    int stackpos = 0;

                    if (runtextpos != 0)
                    {
                        UncaptureUntil(0);
                        return false;
                    }

                    /* ^(\d+ */
                    startingPos = runtextpos;
                    charloop_starting_pos = runtextpos;
                    pos = 0;
                    while ((uint)pos < (uint)slice.Length && char.IsDigit(slice[pos]))
                    {
                        pos++;
                    }
                    if (pos == 0)
                    {
                        UncaptureUntil(0);
                        return false;
                    }

                    slice = slice.Slice(pos);
                    runtextpos += pos;
                    charloop_ending_pos = runtextpos;
                    charloop_starting_pos++;

                    while (true)
                    {
                        capturePos = Crawlpos();

                        /* (?:\.\d+)? */
                        num = 0;
                        RegexRuntimeHelpers.StackPush(ref runstack, ref stackpos, Crawlpos(), runtextpos);
                        num++;
                        bool backtrack = true;
                        if (!slice.IsEmpty && slice[0] == '.')
                        {
                            runtextpos++;
                            slice = inputSpan.Slice(runtextpos);
                            pos = 0;
                            while ((uint)pos < (uint)slice.Length && char.IsDigit(slice[pos]))
                            {
                                pos++;
                            }
                            if (pos != 0)
                            {
                                slice = slice.Slice(pos);
                                runtextpos += pos;
                                backtrack = false;
                            }
                        }

                        while (true)
                        {
                            if (backtrack)
                            {
                                if (--num < 0)
                                {
                                    break;
                                }
                                runtextpos = runstack![--stackpos];
                                UncaptureUntil(runstack[--stackpos]);
                                slice = inputSpan.Slice(runtextpos);
                            }
                            backtrack = true;

                            Capture(1, startingPos, runtextpos);

                            /* \s* */
                            pos = 0;
                            while ((uint)pos < (uint)slice.Length && char.IsWhiteSpace(slice[pos]))
                            {
                                pos++;
                            }

                            slice = slice.Slice(pos);
                            runtextpos += pos;

                            /* s$ */
                            if (slice.IsEmpty || slice[0] != 's' || 2 < slice.Length || 1 < slice.Length && slice[1] != '\n')
                            {
                                continue;
                            }
                            runtextpos++;
                            this.runtextpos = runtextpos;
                            Capture(0, originalruntextpos, runtextpos);
                            return true;
                        }

                        /* Give back one digit of \d+ and try again. */
                        UncaptureUntil(capturePos);
                        if (RegexRuntimeHelpers.s_hasTimeout)
                        {
                            CheckTimeout();
                        }
                        if (charloop_starting_pos >= charloop_ending_pos)
                        {
                            UncaptureUntil(0);
                            return false;
                        }
                        runtextpos = --charloop_ending_pos;
                        slice = inputSpan.Slice(runtextpos);
                    }
                }

                /// <summary>Undo captures until it reaches the specified capture position.</summary>
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                private void UncaptureUntil(int capturePosition)
                {
                    while (Crawlpos() > capturePosition)
                    {
                        Uncapture();
                    }
                }
            }
        }
    }
    [GeneratedCode("System.Text.RegularExpressions.Generator", "10.0.14.37416")]
    internal static class RegexRuntimeHelpers
    {
        internal static readonly TimeSpan s_defaultTimeout = AppContext.GetData("REGEX_DEFAULT_MATCH_TIMEOUT") is TimeSpan timeout ? timeout : Regex.InfiniteMatchTimeout;
        internal static readonly bool s_hasTimeout = s_defaultTimeout != Regex.InfiniteMatchTimeout;

        /// <summary>Helper method used by generated code to push values onto a backtracking stack.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void StackPush(ref int[] stack, ref int pos, int arg0, int arg1)
        {
            int[] s = stack;
            int p = pos;
            if ((uint)(p + 1) < (uint)s.Length)
            {
                s[p] = arg0;
                s[p + 1] = arg1;
                pos = p + 2;
            }
            else
            {
                GrowAndPush(ref stack, ref pos, arg0, arg1);
            }
        }

        /// <summary>Helper method used by generated code to grow the backtracking stack.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] // keep rare resizing path out of fast path
        internal static void GrowAndPush(ref int[] stack, ref int pos, int arg0, int arg1)
        {
            Array.Resize(ref stack, (pos + 1) * 2);
            StackPush(ref stack, ref pos, arg0, arg1);
        }
    }
}
