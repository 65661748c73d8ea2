/*
 * Parses filter text into a boolean expression tree by scanning it character by character.
 * ParseExpressions reads operands separated by logical-operator words, recursing after each '('
 * and ending a nested level at its ')'. Each operand comes from ParseComparisonExpression, which
 * tries a [bracketed] name, then raw arithmetic text, then ParseValue for literals, identifiers
 * and one-argument functions. The Detect* and Parse* helpers report a miss by returning null with
 * indexAfter left at startAt, so callers chain them with ??. Combine then binds 'and' before the
 * other logical operators, and the optional enum provider is held in a field for one public call
 * only.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;

internal sealed class FilterParser
{
    public const string DefaultCultureNameForNumericValues = "en-US";

    internal const char OpeningBracket = '(';
    internal const char ClosingBracket = ')';
    internal const char Comma = ',';
    /// <summary>
    /// An identifier may begin with this one character, which is kept as part of the returned name.
    /// </summary>
    internal const char DolarPrefix = '$';
    /// <summary>
    /// Inside a string literal, two delimiters in a row stand for one delimiter, and a backslash
    /// starts an escape.
    /// </summary>
    internal const char StringDelimiter = '\'';
    internal const char OpeningSquareBracket = '[';
    internal const char ClosingSquareBracket = ']';
    internal const char EscapeDelimiter = '\\';

    /// <summary>
    /// Used by double.TryParse in DetectDoubleLiteral and by the number test in
    /// GetArithmeticExpression; DetectInt32 does not use it. The scanners accept only '.' as the
    /// decimal point, so fractions parse only with a culture that reads '.' that way.
    /// </summary>
    internal readonly CultureInfo NumericCultureInfo;

    [System.Diagnostics.DebuggerStepThrough]
    public FilterParser()
    {
        // en-US reads '.' as the decimal point, which matches what DetectDoubleLiteral scans for.
        NumericCultureInfo = CultureInfo.CreateSpecificCulture(DefaultCultureNameForNumericValues);
    }

    [System.Diagnostics.DebuggerStepThrough]
    public FilterParser(CultureInfo cultureInfo)
    {
        NumericCultureInfo = cultureInfo ?? throw new ArgumentNullException(nameof(cultureInfo));
    }

    /// <summary>
    /// Set at the start of a public parse call and reset to null in a finally block, so it lives
    /// for one call only; ParseValue is its only reader. Callers that share an instance must not
    /// overlap calls, which ODataCompileHelper ensures with its lock.
    /// </summary>
    private IEnumValueProvider enumValueProvider_;

    public IBooleanExpression Parse(string filterExpressionText, IEnumValueProvider enumValueProvider = null)
    {
        return Parse(filterExpressionText, 0, enumValueProvider);
    }

    public IBooleanExpression Parse(string filterExpressionText, int startAt, IEnumValueProvider enumValueProvider = null)
    {
        try
        {
            enumValueProvider_ = enumValueProvider;
            // indexAfter is discarded. At the top level the loop consumes the text to its end or
            // throws, while a startAt just after '(' stops at the matching ')'.
            return ParseExpressions(filterExpressionText, startAt, out _);
        }
        finally
        {
            enumValueProvider_ = null;
        }
    }

    /// <summary>
    /// Parses operands joined by logical words from startAt and returns them combined. When startAt
    /// directly follows '(', this is a nested level: it ends at the first ')' found after a
    /// complete operand and returns indexAfter just past that bracket. Whitespace before the first
    /// operand is skipped.
    /// </summary>
    internal IBooleanExpression ParseExpressions(string filter, int startAt, out int indexAfter)
    {
        // Each level of parentheses recurses once, so deep nesting throws
        // InsufficientExecutionStackException here instead of overflowing the stack.
        RuntimeHelpers.EnsureSufficientExecutionStack();
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        // startAt must index a character, so an empty filter throws here.
        if (startAt < 0 || startAt >= filter.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(startAt));
        }

        List<IBooleanExpression> bExpressions = new List<IBooleanExpression>();
        List<LogicalOperator> lOperators = new List<LogicalOperator>();
        int currentPosition = SkipWhitespaces(filter, startAt);
        int? closingBracketToFinish = null;

        // Decided only by the character before startAt, so a public Parse call that starts right
        // after a '(' is also treated as a nested level.
        bool rescanForClosingBracket = startAt > 0 && filter[startAt - 1] == OpeningBracket;
        while (currentPosition < filter.Length)
        {
            // A '(' that is not the last character opens a group; a final '(' falls through to
            // ParseComparisonExpression.
            if (filter[currentPosition] == OpeningBracket && (currentPosition + 1) < filter.Length)
            {
                IBooleanExpression bExpr = ParseExpressions(filter, currentPosition + 1, out int indexAfterExpressions);
                // A group must advance past its '('. Otherwise FilteringError.Default is thrown at
                // the returned index.
                if (bExpr != null && indexAfterExpressions > (currentPosition + 1))
                {
                    currentPosition = indexAfterExpressions;
                    bExpressions.Add(bExpr);
                }
                else
                {
                    throw new FilteringException(FilteringError.Default, indexAfterExpressions);
                }
            }
            else
            {
                // On a miss, ParseComparisonExpression leaves currentPosition at the operand's
                // start, and that index becomes the reported error position.
                var comparationExpression = ParseComparisonExpression(filter, currentPosition, out currentPosition);
                if (comparationExpression == null)
                {
                    indexAfter = startAt;
                    throw new FilteringException(FilteringError.BłądParsowaniaWyrażeniaPorównania, currentPosition);
                }

                bExpressions.Add(comparationExpression);
            }

            if (rescanForClosingBracket)
            {
                // Only whitespace may lie between the operand and ')'. For "(a eq 1 )" the level
                // ends past the ')', while any other character keeps the loop going and must be a
                // logical word.
                closingBracketToFinish = FindClosingBracket(filter, currentPosition);
                if (closingBracketToFinish != null)
                {
                    currentPosition = closingBracketToFinish.Value + 1;
                    break;
                }
            }

            // Skipped when the operand ended the text, because RequireWhiteSpace rejects an index
            // at the end.
            if (currentPosition < filter.Length)
            {
                // After a ')' (a closed group or function call) whitespace is optional, so "(a eq
                // 1)or b eq 2" is accepted; after anything else at least one whitespace character
                // is required.
                if (filter[currentPosition - 1] != ClosingBracket)
                {
                    currentPosition = RequireWhiteSpace(filter, currentPosition);
                }
                else
                {
                    currentPosition = SkipWhitespaces(filter, currentPosition);
                }
            }

            if (currentPosition < filter.Length)
            { // Poszukiwanie operatora logicznego.
                var lOperator = DetectLogicalOperator(filter, currentPosition, out currentPosition);
                if (lOperator != null)
                {
                    lOperators.Add(lOperator.Value);
                    // An operator also needs whitespace after it. One that ends the text makes
                    // RequireWhiteSpace throw ArgumentOutOfRangeException, and one followed only
                    // by whitespace leaves Combine one operand short.
                    currentPosition = RequireWhiteSpace(filter, currentPosition);
                }
                else
                {
                    throw new FilteringException(FilteringError.WymaganyOperatorLogiczny, currentPosition);
                }
            }
        }

        // A nested level reached the end of the text without meeting its ')', as in "(a eq 1".
        if (rescanForClosingBracket && !closingBracketToFinish.HasValue)
        {
            throw new FilteringException(FilteringError.BrakNawiasuZamykającego);
        }

        indexAfter = currentPosition;
        return Combine(bExpressions, lOperators);
    }

    /// <summary>
    /// Parses one operand, either left, comparison word, right, or left, set word and a
    /// parenthesized value list, with tokens separated by whitespace. Returns null without throwing
    /// when the left or right side is not recognized or neither operator kind follows; indexAfter
    /// then stays at startAt.
    /// </summary>
    internal BooleanExpression ParseComparisonExpression(string filter, int startAt, out int indexAfter)
    {
        indexAfter = startAt;
        // Order matters: first a [name], then arithmetic text that must end before a comparison
        // word, then a plain value. Each miss resets currentPosition to startAt, so the next
        // parser begins at the same place.
        object left = ParseVariableName(filter, startAt, out int currentPosition)
            ?? GetArithmeticExpression(filter, startAt, out currentPosition, ExpectedOperatorType.ComparisonOperator)
            ?? ParseValue(filter, startAt, out currentPosition);

        if (left == null)
        {
            return null;
        }

        // A left side that ends the text makes this throw ArgumentOutOfRangeException, as for a
        // lone "Name".
        currentPosition = RequireWhiteSpace(filter, currentPosition);

        var comparisonOperator = DetectComparisonOperator(filter, currentPosition, out currentPosition);
        if (comparisonOperator != null)
        {
            currentPosition = RequireWhiteSpace(filter, currentPosition);
            // The right side's arithmetic text ends before a logical word or an unopened ')', or
            // runs to the end. For "a eq Price * 2 and b eq 1" the right side is
            // ArithmeticExpression("Price * 2"); for "a eq 1 and ..." the text "1" is a number, so
            // ParseValue returns int 1.
            object right = ParseVariableName(filter, currentPosition, out currentPosition)
                ?? GetArithmeticExpression(filter, currentPosition, out currentPosition, ExpectedOperatorType.LogicalOperator)
                ?? ParseValue(filter, currentPosition, out currentPosition);

            if (right == null)
            {
                return null;
            }

            var expression = new ComparisonExpression(left, comparisonOperator.Value, right);
            indexAfter = currentPosition;
            return expression;
        }
        else if ((left is PropertyExpression || left is FunctionExpression || left is int || left is double || left is string))
        {
            // The set word may touch the '(' directly or be followed by whitespace.
            var setOperator = DetectSetOperator(filter, currentPosition, out currentPosition);
            if (setOperator != null)
            {
                List<object> inList = new List<object>();
                // In, NotIn, Between, NotBetween
                currentPosition = RequireBracket(filter, currentPosition, OpeningBracket);
                do
                {
                    currentPosition = SkipWhitespaces(filter, currentPosition);
                    // List items go through ParseValue only, so a [name] or arithmetic text is not
                    // accepted here.
                    object value = ParseValue(filter, currentPosition, out currentPosition);
                    if (value == null)
                    {
                        // A value that fails to parse ends the list. For "()" the list stays empty
                        // and the ')' check still passes.
                        break;
                    }

                    inList.Add(value);
                }
                while (SkipComma(filter, currentPosition, out currentPosition));

                currentPosition = RequireBracket(filter, currentPosition, ClosingBracket);

                var expression = new SetExpression(left, setOperator.Value, inList);
                indexAfter = currentPosition;
                return expression;
            }
        }

        return null;
    }

    /// <summary>Tworzy i zwraca obiekt wyrażenia porównania na podstawie przekazanych argumentów.</summary>
    /// <param name="filter">w którym parsowane jest wyrażenie porównania.</param>
    /// <param name="startAt">określający miejsce rozpoczęcie parsowania wyrażenia.</param>
    /// <param name="indexAfter">określający indeks znaku występującego bezpośrednio po parsowanym wyrażeniu.</param>
    /// <param name="enumValueProvider">potrzebny do przeparsowania elementów wyrażenia pobranych ze słownika.</param>
    /// <returns>Obiekt wyrażenia porównania lub wartość null w przypadku niepowodzenia.</returns>
    internal BooleanExpression ParseComparisonExpression(string filter, int startAt, out int indexAfter, IEnumValueProvider enumValueProvider)
    {
        // Same as the three-argument form, except that the provider is set for this call only and
        // cleared in finally, even when parsing throws.
        try
        {
            enumValueProvider_ = enumValueProvider;
            return ParseComparisonExpression(filter, startAt, out indexAfter);
        }
        finally
        {
            enumValueProvider_ = null;
        }
    }

    /// <summary>
    /// Pobiera ciąg znaków reprezentujący wyrażenie arytmetyczne wchodzące w skład filtra danych OData,
    /// a także informację o indeksie wskazującym na znak występujący bezpośrednio po parsowanym wyrażeniu.
    /// </summary>
    /// <param name="filter">parsowany filtr danych OData.</param>
    /// <param name="startAt">wskazujący miejsce rozpoczęcia parsowania.</param>
    /// <param name="indexAfter">określający indeks znaku występującego bezpośrednio po parsowanym argumencie.</param>
    /// <param name="expectedOperatorType">Rodzaj operatora, którego dotyczą parsowane elementy operacji.</param>
    internal ArithmeticExpression GetArithmeticExpression(string filter, int startAt, out int indexAfter, ExpectedOperatorType expectedOperatorType)
    {
        // Returns null with indexAfter at startAt unless the scanned text holds an arithmetic
        // operator character and is not itself a number; the caller then falls back to ParseValue.
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        if (startAt < 0 || startAt >= filter.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(startAt));
        }

        // Scans words from startAt to find where arithmetic text ends. That end is either a
        // ')' the text did not open or a word that parses as the operator kind that follows the
        // text. The text is accepted only if it is not a plain number and matches the operator
        // regex.
        var stringBuilder = new StringBuilder();
        // shouldRevert means a word matched the expected operator kind, so the text ends before
        // that word. lastOpenCharacter true means the text is taken to the end of the filter.
        var shouldRevert = false;
        var lastOpenCharacter = true;
        var closedBracket = false;
        var closeBracketIndex = 0;
        var bracketDepth = 0;
        // Holds the index of the last word's first letter; it is used only when shouldRevert is
        // set.
        var stringPropertyType = 0;
        // Text starting with a quote is a string literal and is left to ParseValue.
        if (filter[startAt] == StringDelimiter)
        {
            indexAfter = startAt;
            return null;
        }

        for (var i = startAt; i < filter.Length; i++)
        {
            var character = filter[i];

            // A letter starts a word, which is read up to whitespace or the end of the filter.
            // Digits and operator characters touching the word become part of it, so "Price*2" is
            // a single word.
            if (char.IsLetter(character))
            {
                stringPropertyType = i;
                while (!char.IsWhiteSpace(character))
                {
                    // A word containing '(' is a function call such as "f(x)", so the whole text
                    // is rejected and ParseValue handles it.
                    if (character.Equals(OpeningBracket))
                    {
                        indexAfter = startAt;
                        return null;
                    }

                    // A ')' in a word either closes an earlier '(' seen outside words or, at depth
                    // 0, ends the text. The post-decrement tests the depth before it drops.
                    if (character.Equals(ClosingBracket) && bracketDepth-- == 0)
                    {
                        closedBracket = true;
                        closeBracketIndex = i;
                        break;
                    }

                    stringBuilder.Append(character);
                    // Reaching the end of the filter is treated as a space, so the word loop
                    // stops.
                    character = (++i) >= filter.Length ? ' ' : filter[i];
                }

                // The word is an operator of some kind, but only the expected kind ends the text
                // before it. The other kind leaves lastOpenCharacter true: when a logical operator
                // is expected the text runs to the end of the filter, and when a comparison
                // operator is expected the text is rejected.
                if (Enum.TryParse<LogicalOperator>(stringBuilder?.ToString(), true, out var _) || Enum.TryParse<ComparisonOperator>(stringBuilder?.ToString(), true, out var _))
                {
                    shouldRevert = expectedOperatorType == ExpectedOperatorType.LogicalOperator ? Enum.TryParse<LogicalOperator>(stringBuilder?.ToString(), true, out var _) : Enum.TryParse<ComparisonOperator>(stringBuilder?.ToString(), true, out var _);
                    lastOpenCharacter = !shouldRevert;
                    break;
                }

                stringBuilder.Clear();
                // A word that closed the text at depth 0 ends the scan, with the text ending at
                // that ')'.
                if (closedBracket)
                {
                    lastOpenCharacter = false;
                    break;
                }
            }
            else if (character.Equals(OpeningBracket))
            {
                // Counts '(' seen outside words, so their matching ')' does not end the text.
                bracketDepth++;
            }
            else if (character.Equals(ClosingBracket))
            {
                // An unopened ')' at depth 0 ends the text, as when the operand is the last one
                // inside a group.
                if (bracketDepth == 0)
                {
                    closedBracket = true;
                    closeBracketIndex = i;
                    lastOpenCharacter = false;
                    break;
                }

                bracketDepth--;
            }
        }

        // Accepted ends are the expected operator word, the end of the filter when a logical
        // operator is expected (the right side), or an unopened ')'. A left side never runs to the
        // end of the filter.
        if (shouldRevert || (expectedOperatorType == ExpectedOperatorType.LogicalOperator && lastOpenCharacter) || closedBracket)
        {
            string arithmeticExpression;
            if (lastOpenCharacter)
            {
                arithmeticExpression = filter.Substring(startAt);
            }
            else
            {
                // For an operator-word end, the index is first moved back one, onto the character
                // before the word, so the text excludes it. For "Price * 2 gt 10" with startAt 0,
                // 'g' is at 10, the index becomes 9 and the text is "Price * 2".
                arithmeticExpression = shouldRevert ? filter.Substring(startAt, (--stringPropertyType) - startAt) : filter.Substring(startAt, closeBracketIndex - startAt);
            }

            // Plain numbers such as "1" or "-2.5" are rejected so that ParseValue returns them as
            // int or double.
            if (double.TryParse(arithmeticExpression, NumberStyles.Float, NumericCultureInfo, out _))
            {

                indexAfter = startAt;
                return null;
            }

            if (int.TryParse(arithmeticExpression, NumberStyles.Float, NumericCultureInfo, out _))
            {
                indexAfter = startAt;
                return null;
            }

            // The pattern is unanchored and its operator group is not optional, so it matches
            // whenever the text contains one of + * - / %.
            if (System.Text.RegularExpressions.Regex.IsMatch(arithmeticExpression, @"[\w ()$.]*(?: *[+*\-/%] *[\w ()$.]*)"))
            {
                // After an operator-word end, indexAfter is the character before that word (9 in
                // the example), and the caller's RequireWhiteSpace then checks that it is
                // whitespace.
                indexAfter = shouldRevert ? stringPropertyType : arithmeticExpression.Length + startAt;
                return new ArithmeticExpression(arithmeticExpression);
            }
        }

        indexAfter = startAt;
        return null;
    }

    /// <summary>Parsuje tekst reprezentujący wartość.</summary>
    /// <param name="filter">parsowany filtr danych OData.</param>
    /// <param name="startAt">wskazujący miejsce rozpoczęcia parsowania.</param>
    /// <param name="indexAfter">określający indeks znaku występującego bezpośrednio za wyrażeniem.</param>
    /// <returns>Sparsowane dane.
    /// Null, jeżeli nie udało się parsować wartości.</returns>
    internal object ParseValue(string filter, int startAt, out int indexAfter)
    {
        // Tries, in order, a boolean word, a number, a quoted string, and then an identifier that
        // may resolve to an enum value, name a property or call a one-argument function. The stack
        // check guards the recursion through nested arguments such as "f(g(h(x)))".
        RuntimeHelpers.EnsureSufficientExecutionStack();
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        if (startAt < 0 || startAt >= filter.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(startAt));
        }

        // Sprawdzam czy mam wartość typu bool.
        int position = startAt;
        // Matches true or false in any letter case when followed by whitespace, ')' or the end of
        // the text.
        bool? valueBool = DetectBooleanLiteral(filter, position, out int afterBool);
        if (valueBool != null)
        {
            indexAfter = afterBool;
            return valueBool.Value;
        }

        var valueInt32 = DetectInt32(filter, position, out int afterInt);
        var valueDouble = DetectDoubleLiteral(filter, position, out int afterDouble);
        // When both number forms match, the longer one wins and a tie goes to int. "12" gives int
        // 12, and "1.5" gives double 1.5 because the int scan stops after "1".
        if ((valueInt32 != null) && (valueDouble != null))
        {
            if (afterDouble > afterInt)
            {
                indexAfter = afterDouble;
                return valueDouble.Value;
            }
            else
            {
                indexAfter = afterInt;
                return valueInt32.Value;
            }
        }

        // Only the double matched, as for "3000000000", which overflows int, or ".5".
        if (valueDouble != null)
        {
            indexAfter = afterDouble;
            return valueDouble.Value;
        }

        if (valueInt32 != null)
        {
            indexAfter = afterInt;
            return valueInt32.Value;
        }

        // Sprawdzam czy mam wartość typu string.
        var valueString = DetectStringLiteral(filter, position, out int afterString);
        if (valueString != null)
        {
            indexAfter = afterString;
            return valueString;
        }

        // Sprawdzam czy jest to nazwa właściwości lub funkcji.
        var identifierString = DetectIdentifier(filter, startAt);
        // DetectIdentifier throws for a name equal to an operator word, so such a name never
        // reaches the code below.
        int identifierLength = identifierString?.Length ?? 0;
        if (identifierLength > 0)
        {
            int afterName = position + identifierLength;
            #region - Enumeration support -
            if (enumValueProvider_ != null)
            {
                // A lookup that yields an int turns the name into that integer; any other result,
                // including null, keeps it a name.
                if (enumValueProvider_.Lookup(identifierString) is int enumValue)
                {
                    indexAfter = afterName;
                    return enumValue;
                }
            }
            #endregion
            if (afterName >= filter.Length)
            { // Do not call FindClosingBracket but return directly.
                indexAfter = afterName;
                return new PropertyExpression(identifierString);
            }
            else if (filter[afterName] == OpeningBracket)
            { // Mam funkcję.
                // This starts on the '(' itself, so it does not move.
                afterName = SkipWhitespaces(filter, afterName);
                var argumentStartIndex = afterName + 1;
                if (argumentStartIndex >= filter.Length)
                {
                    throw new FilteringException(FilteringError.BrakArgumentuFunkcji, filter.Length);
                }
                // The single argument can be any value, including another function call, and is
                // parsed recursively.
                var argument = ParseValue(filter, argumentStartIndex, out int argEndIndex);
                argEndIndex = SkipWhitespaces(filter, argEndIndex);
                if ((argument != null) && (argEndIndex > argumentStartIndex))
                {
                    if (argEndIndex >= filter.Length)
                    {
                        throw new FilteringException(FilteringError.BrakNawiasuZamykającegoArgumentFunkcji, argEndIndex);
                    }
                    else if (filter[argEndIndex] == ClosingBracket)
                    {
                        // Only a ')' after the argument completes the call. Any other character,
                        // such as a comma before a second argument, falls through to the null
                        // return below.
                        indexAfter = (argEndIndex + 1);
                        return new FunctionExpression(identifierString, argument);
                    }
                }
                else
                {
                    // Reached for "f()" or "f(,", where ParseValue finds nothing at the argument
                    // start.
                    throw new FilteringException(FilteringError.BrakLubNiewłaściwyArgumentFunkcji, argumentStartIndex);
                }
            }
            else
            {
                // A name followed by any character other than '(' is a plain property reference.
                indexAfter = afterName;
                return new PropertyExpression(identifierString);
            }
        }

        indexAfter = startAt;
        return null;
    }

    /// <summary>Parses the variable name.</summary>
    /// <param name="filter">The filter.</param>
    /// <param name="startAt">The start at.</param>
    /// <param name="indexAfter">The index after.</param>
    internal PropertyExpression ParseVariableName(string filter, int startAt, out int indexAfter)
    {
        // Reads a name written as [text], taking everything up to the first ']' literally, spaces
        // included. "[Unit Price] gt 5" yields PropertyExpression("Unit Price") with indexAfter
        // just past the ']'. Returns null if startAt is not '['; a missing ']' throws at the text
        // length.
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        if (startAt < 0 || startAt >= filter.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(startAt));
        }

        indexAfter = startAt;
        if (filter[startAt] != OpeningSquareBracket)
        {
            return null;
        }

        StringBuilder stringBuilder = new StringBuilder();
        while (++indexAfter < filter.Length && filter[indexAfter] != ClosingSquareBracket)
        {
            stringBuilder.Append(filter[indexAfter]);
        }

        if (indexAfter >= filter.Length)
        {
            throw new FilteringException(FilteringError.BrakNawiasuZamykającego, filter.Length);
        }

        indexAfter++;
        return new PropertyExpression(stringBuilder.ToString());
    }

    /// <summary>
    /// Returns the index of the first non-whitespace character after a run of at least one
    /// whitespace character. No whitespace throws FilteringException at startAt, while a startAt at
    /// the end of the text throws ArgumentOutOfRangeException instead.
    /// </summary>
    internal int RequireWhiteSpace(string filter, int startAt)
    {
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        if (startAt < 0 || startAt >= filter.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(startAt));
        }

        int i = startAt;
        bool atLeastOne = false;
        while (i < filter.Length)
        {
            if (char.IsWhiteSpace(filter[i]))
            {
                ++i;
                atLeastOne = true;
            }
            else
            {
                break;
            }
        }

        if (atLeastOne == false)
        {
            throw new FilteringException(FilteringError.BrakWymaganegoZnakuTypuWhitespace, startAt);
        }

        return i;
    }

    /// <summary>
    /// Unlike RequireWhiteSpace, this accepts startAt equal to the length and may skip nothing. It
    /// returns the length when only whitespace remains.
    /// </summary>
    internal int SkipWhitespaces(string filter, int startAt)
    {
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        if (startAt < 0 || startAt > filter.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(startAt));
        }

        int i = startAt;
        while (i < filter.Length)
        {
            if (char.IsWhiteSpace(filter[i]))
            {
                ++i;
            }
            else
            {
                break;
            }
        }

        return i;
    }

    /// <summary>
    /// Skips whitespace and reports whether a comma follows, returning the index after it;
    /// otherwise afterComma is the first non-whitespace character. Text that ends here throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    internal bool SkipComma(string filter, int startAt, out int afterComma)
    {
        int currentPosition = SkipWhitespaces(filter, startAt);
        if (currentPosition >= filter.Length)
        {
            throw new ArgumentOutOfRangeException("index");
        }

        if (filter[currentPosition] == Comma)
        {
            afterComma = currentPosition + 1;
            return true;
        }

        afterComma = currentPosition;
        return false;
    }

    /// <summary>
    /// Skips whitespace, then demands the given bracket and returns the index after it. A wrong
    /// character throws BrakNawiasuOtwierającego or BrakNawiasuZamykającego, chosen by the bracket
    /// asked for; the end of the text throws ArgumentOutOfRangeException.
    /// </summary>
    internal int RequireBracket(string filter, int startAt, char bracket)
    {
        int currentPosition = SkipWhitespaces(filter, startAt);
        if (currentPosition >= filter.Length)
        {
            throw new ArgumentOutOfRangeException("index");
        }

        if (filter[currentPosition] != bracket)
        {
            FilteringError error = bracket == OpeningBracket ? FilteringError.BrakNawiasuOtwierającego : FilteringError.BrakNawiasuZamykającego;
            throw new FilteringException(error, currentPosition);
        }

        return currentPosition + 1;
    }

    /// <summary>
    /// Reads a run of letters and matches it case-insensitively to a LogicalOperator name. The run
    /// must end the text or be followed by whitespace or ')', so "andx" or "and(" gives null. A run
    /// of no letters is an empty string, which matches nothing.
    /// </summary>
    internal LogicalOperator? DetectLogicalOperator(string filter, int startAt, out int indexAfter)
    {
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        if (startAt < 0 || startAt >= filter.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(startAt));
        }

        int i = CountLetterCharacters(filter, startAt);
        if (i < filter.Length)
        {
            char c = filter[i];
            if (!char.IsWhiteSpace(c) && c != ClosingBracket)
            {
                indexAfter = startAt;
                return null;
            }
        }

        if (Enum.TryParse(filter.Substring(startAt, (i - startAt)), true, out LogicalOperator op))
        {
            indexAfter = i;
            return op;
        }

        indexAfter = startAt;
        return null;
    }

    /// <summary>
    /// Follows the same rules as DetectLogicalOperator but for ComparisonOperator names. Only
    /// operators spelled in letters can match, because the run counts letters only.
    /// </summary>
    internal ComparisonOperator? DetectComparisonOperator(string filter, int startAt, out int indexAfter)
    {
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        if (startAt < 0 || startAt >= filter.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(startAt));
        }

        int i = CountLetterCharacters(filter, startAt);
        if (i < filter.Length)
        {
            char c = filter[i];
            if (!char.IsWhiteSpace(c) && c != ClosingBracket)
            {
                indexAfter = startAt;
                return null;
            }
        }

        if (Enum.TryParse(filter.Substring(startAt, (i - startAt)), true, out ComparisonOperator op))
        {
            indexAfter = i;
            return op;
        }

        indexAfter = startAt;
        return null;
    }

    /// <summary>
    /// Works like the other operator detectors, except that the word may be followed by '(' instead
    /// of ')'.
    /// </summary>
    internal SetOperator? DetectSetOperator(string filter, int startAt, out int indexAfter)
    {
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        if (startAt < 0 || startAt >= filter.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(startAt));
        }

        int i = CountLetterCharacters(filter, startAt);
        if (i < filter.Length)
        {
            char c = filter[i];
            if (!char.IsWhiteSpace(c) && c != OpeningBracket)
            {
                indexAfter = startAt;
                return null;
            }
        }

        if (Enum.TryParse(filter.Substring(startAt, (i - startAt)), true, out SetOperator op))
        {
            indexAfter = i;
            return op;
        }

        indexAfter = startAt;
        return null;
    }

    /// <summary>
    /// bool.TryParse ignores case, so "TRUE" matches. The word must end the text or be followed by
    /// whitespace or ')', so "true," gives null.
    /// </summary>
    internal bool? DetectBooleanLiteral(string filter, int startAt, out int indexAfter)
    {
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        if (startAt < 0 || startAt >= filter.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(startAt));
        }

        int i = CountLetterCharacters(filter, startAt);
        if (i < filter.Length)
        {
            char c = filter[i];
            if (!char.IsWhiteSpace(c) && c != ClosingBracket)
            {
                indexAfter = startAt;
                return null;
            }
        }

        if (bool.TryParse(filter.Substring(startAt, (i - startAt)), out bool boolValue))
        {
            indexAfter = i;
            return boolValue;
        }

        indexAfter = startAt;
        return null;
    }

    /// <summary>
    /// Reads a quoted literal at startAt and returns its decoded content, with indexAfter just past
    /// the closing quote; for 'O''Brien' the result is O'Brien. Text that ends before the closing
    /// quote throws at the text length.
    /// </summary>
    internal string DetectStringLiteral(string filter, int startAt, out int indexAfter)
    {
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        if (startAt < 0 || startAt >= filter.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(startAt));
        }

        int i = startAt;
        char c = filter[i];
        if (c != StringDelimiter)
        {
            indexAfter = startAt;
            return null;
        }

        ++i;
        var sb = new StringBuilder();
        while (true)
        {
            if (i >= filter.Length)
            {
                throw new FilteringException(FilteringError.NiezamkniętyLiterałŁańcuchaZnaków, filter.Length);
            }

            c = filter[i];
            if (c == EscapeDelimiter)
            {
                // TranslateEscapeSequence decodes the escape and sets i past it.
                sb.Append(TranslateEscapeSequence(filter, (i + 1), out i));
            }
            else if (c == StringDelimiter)
            {
                if ((i + 1) < filter.Length)
                {
                    // A second quote right after this one is an escaped quote; otherwise this
                    // quote closes the literal.
                    if (filter[i + 1] == StringDelimiter)
                    {
                        i += 2;
                        sb.Append(StringDelimiter);
                        continue;
                    }
                    i = i + 1;
                    indexAfter = i;
                    return sb.ToString();
                }
                i = i + 1;
                indexAfter = i;
                return sb.ToString();
            }
            else
            {
                ++i;
                sb.Append(c);
            }
        }
    }

    /// <summary>
    /// Maps the character after a backslash to the character it stands for, as C# simple escapes
    /// do.
    /// </summary>
    internal static readonly Dictionary<char, char> simpleEscapeCodes =
        new Dictionary<char, char>
        {
            { '\'', '\'' },
            { '"', '"' },
            { '\\', '\\' },
            { '0', '\0' },
            { 'a', '\a' },
            { 'b', '\b' },
            { 'f', '\f' },
            { 'n', '\n' },
            { 'r', '\r' },
            { 't', '\t' },
            { 'v', '\v' }
        };


    /// <summary>Obsługuje w tekście znaki sterujące występujące po znaku "\".</summary>
    /// <param name="filter">w którym sprawdzana jest obecność znaków sterujących.</param>
    /// <param name="startAt">miejsce rozpoczęcia parsowania tekstu.</param>
    /// <param name="indexAfter">indeks znaku występującego bezpośrednio za wyrażeniem.</param>
    /// <returns>Znak jako wynik translacji kodu specjalnego.</returns>
    private char TranslateEscapeSequence(string filter, int startAt, out int indexAfter)
    {
        // startAt is the index just after the backslash. A backslash at the end of the text, or an
        // unknown escape letter, throws NiepoprawnaSekwencjaZnakówSpecjalnych.
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        if (startAt < 0 || startAt >= filter.Length)
        {
            throw new FilteringException(FilteringError.NiepoprawnaSekwencjaZnakówSpecjalnych);
        }

        char c = filter[startAt];
        if (simpleEscapeCodes.ContainsKey(c))
        {
            indexAfter = startAt + 1;
            return simpleEscapeCodes[c];
        }

        switch (c)
        {
            case 'u': // 4 digit unicode.
                return TranslateEscapeSequence(filter, @"u([a-fA-F\d]{4})", 1, startAt, out indexAfter);

            case 'U': // 8 digit unicode.
                return TranslateEscapeSequence(filter, @"U00([a-fA-F\d]{6})", 3, startAt, out indexAfter);

            case 'x': // 1-4 digit unicode.
                return TranslateEscapeSequence(filter, @"x([a-fA-F\d]{1,4})", 1, startAt, out indexAfter);

            default:
                throw new FilteringException(FilteringError.NiepoprawnaSekwencjaZnakówSpecjalnych);
        }
    }

    /// <summary>
    /// Splits the rest of the text on the pattern; because of the capture group, the hex digits
    /// appear as their own element. After a match at startAt, the first non-empty element is those
    /// digits. For "u0041" this gives "0041", indexAfter = startAt + 4 + 1, and the character 'A'.
    /// </summary>
    private char TranslateEscapeSequence(string filter, string pattern, int prefixLength, int startAt, out int indexAfter)
    {
        var numberParts = System.Text.RegularExpressions.Regex.Split(filter.Substring(startAt), pattern);
        if (numberParts.Length == 0)
        {
            throw new FilteringException(FilteringError.NiepoprawnaSekwencjaZnakówSpecjalnych);
        }

        var number = Array.Find(numberParts, x => { return !string.IsNullOrEmpty(x); });
        indexAfter = startAt + number.Length + prefixLength;
        return Convert.ToChar(Convert.ToUInt16(number, 16));
    }

    /// <summary>Przekształca tekst reprezentujący wartość w postaci literału łańcucha znaków.</summary>
    /// <param name="stringLiteral">zawierający wartość w postaci literału łańcucha znaków.</param>
    /// <returns>Tekstowa wartość poniżej dekodowania.</returns>
    internal string TranslateEscapeSequence(string stringLiteral)
    {
        // Decodes backslash escapes across a whole string, with no quote handling; for example,
        // a\tb becomes a, a tab, then b.
        if (stringLiteral == null)
        {
            throw new ArgumentNullException(nameof(stringLiteral));
        }

        int i = 0;
        var sb = new StringBuilder();
        while (i < stringLiteral.Length)
        {
            char c = stringLiteral[i];
            if (c == EscapeDelimiter)
            {
                sb.Append(TranslateEscapeSequence(stringLiteral, (i + 1), out i));
            }
            else
            {
                sb.Append(c);
                ++i;
            }
        }

        return sb.ToString();
    }

    /// <summary> Parsuje tekst reprezentujący wartość typu double.</summary>
    /// <param name="filter">parsowany filtr danych OData.</param>
    /// <param name="startAt">wskazujący miejsce rozpoczęcia tłumaczenia.</param>
    /// <param name="indexAfter">wskazujący indeks znaku występującego bezpośrednio za parsowaną wartością.</param>
    /// <returns>Wartość doubl.
    /// Null, jeżeli nie udało się parsować wartości.</returns>
    internal double? DetectDoubleLiteral(string filter, int startAt, out int indexAfter)
    {
        // Scans an optional sign, digits, at most one '.', and at most one exponent, then converts
        // the scanned text with double.TryParse and NumericCultureInfo. The exponent letter must
        // be followed by a sign and a digit: "1e+5" gives 100000, while "1e5" gives null and
        // ParseValue takes int 1.
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        if (startAt < 0 || startAt >= filter.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(startAt));
        }

        int i = startAt;
        char c = filter[i];
        bool mustHaveExponent = false;
        bool mustHaveIntegerPart = false;
        bool mustHaveFractionDigits = false;
        bool eFound = false;
        if (c == '-' || c == '+')
        {
            ++i;
        }

        while (i < filter.Length)
        {
            c = filter[i];
            if (mustHaveExponent)
            {
                if (c == '-' || c == '+')
                {
                    ++i;
                    mustHaveExponent = false;
                    mustHaveIntegerPart = true;
                }
                else
                {
                    indexAfter = startAt;
                    return null;
                }
            }
            else if (mustHaveIntegerPart)
            {
                // At least one digit must follow the exponent sign; any further digits are read by
                // the normal branch.
                if (char.IsDigit(c))
                {
                    ++i;
                    mustHaveIntegerPart = false;
                }
                else
                {
                    indexAfter = startAt;
                    return null;
                }
            }
            else
            {
                if (char.IsDigit(c))
                {
                    ++i;
                }
                else if (c == '.')
                {
                    // A second '.', as in "1.2.3", makes the whole scan fail.
                    if (mustHaveFractionDigits)
                    {
                        indexAfter = startAt;
                        return null;
                    }
                    mustHaveFractionDigits = true;
                    ++i;
                }
                else if (c == 'E' || c == 'e')
                {
                    if (eFound)
                    {
                        indexAfter = startAt;
                        return null;
                    }
                    eFound = true;
                    mustHaveExponent = true;
                    ++i;
                }
                else
                {
                    break;
                }
            }
        }

        // A lone sign passes the scan but fails TryParse, which gives null.
        if (i > startAt)
        {
            if (double.TryParse(filter.Substring(startAt, i - startAt), NumberStyles.Float, NumericCultureInfo, out double doubleValue))
            {
                indexAfter = i;
                return doubleValue;
            }
        }

        indexAfter = startAt;
        return null;
    }

    /// <summary>Tłumaczy tekst reprezentujący wartość typu int.</summary>
    /// <param name="filter">parsowany filtr danych OData.</param>
    /// <param name="startAt">wskazujący miejsce rozpoczęcia tłumaczenia.</param>
    /// <param name="indexAfter">wskazujący indeks znaku występującego bezpośrednio za parsowaną wartością.</param>
    /// <returns>Wartość int.
    /// Null, jeżeli nie udało się parsować wartości.</returns>
    internal int? DetectInt32(string filter, int startAt, out int indexAfter)
    {
        // Scans an optional sign and digits and converts them with int.TryParse, which uses the
        // current culture rather than NumericCultureInfo. Values outside the int range give null,
        // leaving them to DetectDoubleLiteral.
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        if (startAt < 0 || startAt >= filter.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(startAt));
        }

        int i = startAt;
        char c = filter[i];
        if (c == '-' || c == '+')
        {
            ++i;
        }

        while (i < filter.Length)
        {
            c = filter[i];
            if (char.IsDigit(c))
            {
                ++i;
            }
            else
            {
                break;
            }
        }

        if (i > startAt)
        { // Conversion is possible.
            int intValue;
            if (int.TryParse(filter.Substring(startAt, i - startAt), out intValue))
            {
                indexAfter = i;
                return intValue;
            }
        }

        indexAfter = startAt;
        return null;
    }

    /// <summary>Attempts to parse an identifier.</summary>
    /// <param name="filter">The filter.</param>
    /// <param name="startAt">The start at.</param>
    internal string DetectIdentifier(string filter, int startAt)
    {
        // Builds a name from an optional leading '$', then letters and '_', digits after one of
        // those, and single dots between parts, so "$ctx.Order1" is read whole. It stops at any
        // other character once at least one character follows the '$' and the last one was not a
        // dot; otherwise, as for "a.1" or a leading digit, it returns null. It sets no index, so
        // ParseValue uses the name's length.
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }

        if (startAt < 0 || startAt >= filter.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(startAt));
        }

        var identifierBuilder = new StringBuilder(32);
        bool startsWithDolar = filter[startAt] == DolarPrefix;
        if (startsWithDolar)
        {
            ++startAt;
            identifierBuilder.Append(DolarPrefix);
        }

        bool wasLetterOrUnderline = false;
        bool wasDot = false;
        int i = 0;
        while (startAt + i < filter.Length)
        {
            char c = filter[startAt + i];
            if (char.IsLetter(c) || c == '_')
            {
                wasDot = false;
                wasLetterOrUnderline = true;
                identifierBuilder.Append(c);
                ++i;
            }
            else if (wasLetterOrUnderline && char.IsDigit(c))
            {
                identifierBuilder.Append(c);
                ++i;
            }
            else if (c == '.' && !wasDot)
            {
                wasDot = true;
                wasLetterOrUnderline = false;
                identifierBuilder.Append(c);
                ++i;
            }
            else if (identifierBuilder.Length >= 1 + (startsWithDolar ? 1 : 0) && !wasDot)
            {
                break;
            }
            else
            {
                return null;
            }
        }

        var identifier = identifierBuilder.ToString();
        // A name equal to an operator word, ignoring case, is rejected, so "and" can never be read
        // as a property; longer names such as "andy" pass.
        if (identifier.Equals("or", StringComparison.OrdinalIgnoreCase) || identifier.Equals("and", StringComparison.OrdinalIgnoreCase) || identifier.Equals("eq", StringComparison.OrdinalIgnoreCase) || identifier.Equals("ne", StringComparison.OrdinalIgnoreCase) || identifier.Equals("gt", StringComparison.OrdinalIgnoreCase) || identifier.Equals("ge", StringComparison.OrdinalIgnoreCase) || identifier.Equals("lt", StringComparison.OrdinalIgnoreCase) || identifier.Equals("le", StringComparison.OrdinalIgnoreCase) || identifier.Equals("In", StringComparison.OrdinalIgnoreCase) || identifier.Equals("NotIn", StringComparison.OrdinalIgnoreCase) || identifier.Equals("Between", StringComparison.OrdinalIgnoreCase) || identifier.Equals("Outside", StringComparison.OrdinalIgnoreCase))
        {
            throw new FilteringException(FilteringError.IdentyfikatorNieMożeMiećNazwyIdentycznejZOperatorem, startAt); // identifier is redserved.
        }

        return identifier;
    }

    /// <summary>
    /// Returns the index of the first non-letter at or after startAt, or the length if there is
    /// none; that is startAt itself when it is not a letter.
    /// </summary>
    private static int CountLetterCharacters(string filter, int startAt)
    {
        int i = startAt;
        for (; i < filter.Length; i++)
        {
            if (!char.IsLetter(filter[i]))
            {
                break;
            }
        }

        return i;
    }

    /// <summary>
    /// Returns the index of a ')' reached after only whitespace, or null when the text ends or
    /// another character comes first.
    /// </summary>
    private static int? FindClosingBracket(string filter, int startAt)
    {
        int current = startAt;
        while (current < filter.Length)
        {
            char c = filter[current];
            if (char.IsWhiteSpace(c))
            {
                ++current;
                continue;
            }

            if (c == ClosingBracket)
            {
                return current;
            }

            break;
        }

        return null;
    }

    /// <summary>
    /// Folds operands and operators into one tree and requires exactly one more operand than
    /// operators. Every 'and' is merged first, walking right to left, then every remaining operator
    /// in the same order. For a or b and c, the first pass gives [a, b and c] and the second gives
    /// a or (b and c). Chains group to the right, so a and b and c becomes a and (b and c).
    /// </summary>
    private static IBooleanExpression Combine(List<IBooleanExpression> bExpressions, List<LogicalOperator> lOperators)
    {
        if (bExpressions == null)
        {
            throw new ArgumentNullException(nameof(bExpressions));
        }

        if (lOperators == null)
        {
            throw new ArgumentNullException(nameof(lOperators));
        }

        // Reached when no operand was read, as for a startAt followed only by whitespace.
        if (bExpressions.Count == 0)
        {
            throw new ArgumentOutOfRangeException(nameof(bExpressions), "Lista wyrażeń nie może być pusta.");
        }

        if ((bExpressions.Count != lOperators.Count + 1))
        {
            throw new FilteringException(FilteringError.NiezgodnaLiczbaOperatorówLogicznychIWyrażeń);
        }

        if (bExpressions.Count == 1)
        {
            return bExpressions[0];
        }

        // Walking from the right keeps the indexes still to be visited valid, because each merge
        // removes entries only at i and i + 1.
        for (int i = lOperators.Count - 1; i >= 0; i--)
        {
            LogicalOperator op = lOperators[i];
            if (op == LogicalOperator.and)
            {
                Combine(bExpressions, lOperators, i, op);
            }
        }

        if (bExpressions.Count == 1)
        {
            return bExpressions[0];
        }

        for (int i = lOperators.Count - 1; i >= 0; i--)
        {
            LogicalOperator op = lOperators[i];
            Combine(bExpressions, lOperators, i, op);
        }

        return bExpressions[0];
    }

    /// <summary>
    /// Replaces the operands at index and index + 1 with one LogicalExpression and drops the
    /// operator between them, so both lists shrink by one.
    /// </summary>
    private static void Combine(List<IBooleanExpression> bExpressions, List<LogicalOperator> lOperators, int index, LogicalOperator op)
    {
        IBooleanExpression beLeft = bExpressions[index];
        IBooleanExpression beRight = bExpressions[index + 1];
        LogicalExpression be = new LogicalExpression(beLeft, op, beRight);
        lOperators.RemoveAt(index);
        bExpressions.RemoveAt(index + 1);

        bExpressions[index] = be;
    }
}
