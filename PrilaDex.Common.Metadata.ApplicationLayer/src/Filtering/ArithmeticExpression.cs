/*
 * Evaluates an infix arithmetic text built from en-US numbers, the operators %, /, *, - and +,
 * parentheses, and property names that start with a letter or '$'. Property values come from an
 * IValueProvider. One left-to-right scan pushes the operands and operators as strings onto a
 * stack. Each parenthesised group is evaluated by a recursive call and pushed as a number.
 * EvaluateArithmeticExpressions then reduces the tokens one operator at a time. A bad decimal or
 * an unexpected character raises FilteringException with its character index.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{

    public sealed class ArithmeticExpression : IExpression
    {
        private readonly string _arithmeticExpression;
        private readonly CultureInfo _cultureInfo;
        /// <summary>
        /// Each lambda returns an en-US string, so its result can replace the operator in the
        /// string token list and be parsed again by later passes.
        /// </summary>
        private readonly Dictionary<char, Func<double, double, string>> _operators;

        public ArithmeticExpression(string arithmeticExpression)
        {
            _arithmeticExpression = arithmeticExpression;
            _cultureInfo = CultureInfo.CreateSpecificCulture("en-US");
            _operators = new Dictionary<char, Func<double, double, string>>()
            {
                //Zasada działania kalkulatora jest taka, żeby najpierw wyliczyć operację dzielenia/mnożenia, a dopiero potem odejmowania/dodawania
                {'%', (a, b) => Convert.ToString(a % b, _cultureInfo)},
                {'/', (a, b) => Convert.ToString(a / b, _cultureInfo)},
                {'*', (a, b) => Convert.ToString(a * b, _cultureInfo)},
                {'-', (a, b) => Convert.ToString(a - b, _cultureInfo)},
                {'+', (a, b) => Convert.ToString(a + b, _cultureInfo)}
            };
        }
        /// <summary>
        /// Holds the provider from the latest Evaluate(IValueProvider) call, and the recursive
        /// calls for parentheses read the same one. Property names can only be resolved after that
        /// public overload has run.
        /// </summary>
        private IValueProvider _valueProvider;

        public object Evaluate(IValueProvider valueProvider)
        {
            _valueProvider = valueProvider ?? throw new ArgumentNullException(nameof(valueProvider));
            return Evaluate();
        }

        internal double Evaluate(string arithmeticExpression = null)
        {
            // Recursive calls pass the inner text of a parenthesised group. Without an argument
            // the stored text is used, and if both are null an ArgumentNullException is thrown.
            arithmeticExpression = arithmeticExpression ?? _arithmeticExpression ?? throw new ArgumentNullException(nameof(arithmeticExpression));

            //Próba parsowania wartości
            if (double.TryParse(arithmeticExpression, NumberStyles.Float, _cultureInfo, out double value))
                return value;

            var stack = new Stack<string>();
            var valueBuilder = new StringBuilder();
            
            for (int i = 0; i < arithmeticExpression.Length; i++)
            {
                var currentChar = arithmeticExpression[i];

                //Sprawdz czy nie nadszedł koniec liczby.
                if (!char.IsDigit(currentChar) && currentChar != '.' && valueBuilder.Length > 0
                    && !(valueBuilder.ToString() == "-" && (currentChar == '(' || char.IsLetter(currentChar) || currentChar == '$')))
                {
                    // A non-digit ends the buffered number and pushes it. The exception is a
                    // buffer holding only '-' before a group or a property, which keeps the sign
                    // so it can negate that operand.
                    stack.Push(valueBuilder.ToString());
                    valueBuilder.Clear();
                }

                if (currentChar.Equals('('))
                {
                    var sub = new StringBuilder();
                    i++;    //omijam pierwszy nawias

                    // Nesting depth, so the scan stops only at the ')' that closes this group:
                    // '(1+(2*3))' yields the inner text '1+(2*3)'. i is left on that ')', and the
                    // for-loop increment then steps past it.
                    int emb = 0;
                    while (i < arithmeticExpression.Length)
                    {
                        var c = arithmeticExpression[i];

                        if (c.Equals('('))
                            emb++;
                        if (c.Equals(')'))
                            if (emb == 0)
                                break;
                            else emb--;

                        sub.Append(c);
                        i++;
                    }

                    var subValue = Evaluate(sub.ToString());
                    // A buffered '-' negates the whole group, so '-(2+3)' pushes -5.
                    if (valueBuilder.ToString() == "-")
                    {
                        subValue = -subValue;
                        valueBuilder.Clear();
                    }
                    stack.Push(subValue.ToString(_cultureInfo));
                }
                else if (currentChar.Equals(')'))
                {
                    // A ')' met outside a group stops the scan, and only the tokens collected so
                    // far are reduced.
                    break;
                }
                else if (_operators.Any(x => x.Key == currentChar))
                {
                    var lastString = stack.Count > 0 ? stack.Peek() : string.Empty;
                    // With no token yet, or an operator on top, the operator is a sign for the
                    // next operand and goes into the buffer. For example, '2*-3' gives the tokens
                    // 2, * and -3.
                    if (string.IsNullOrEmpty(lastString) || lastString.All(x => _operators.Any(o => o.Key == x)))
                        valueBuilder.Append(currentChar);
                    else
                        stack.Push(currentChar.ToString());
                }
                else if (char.IsDigit(currentChar) || currentChar == GetCurrencyDecimalSeparator())
                {
                    valueBuilder.Append(currentChar);

                    // Splitting on the separator gives more than two pieces only when a second
                    // separator appears: '1.2.3' gives three pieces and throws.
                    if (valueBuilder.ToString().Split(new[] { GetCurrencyDecimalSeparator() }).Length > 2)
                    {
                        throw new FilteringException(FilteringError.NiepoprawnySeparatorDziesietny, i);
                    }

                    // No later character will end the final number, so it is pushed here, as with
                    // the 3 in '2+3'.
                    if (i == arithmeticExpression.Length - 1)
                        stack.Push(valueBuilder.ToString());
                }
                else if (char.IsLetter(currentChar) || currentChar == '$')
                {
                    // Reads the name up to an operator, whitespace or the end. i stops on that
                    // operator or whitespace, which the outer increment then skips.
                    var start = i;
                    do
                    {
                        currentChar = arithmeticExpression[i];
                        if (_operators.Any(x => x.Key == currentChar) || char.IsWhiteSpace(currentChar))
                            break;
                    } while (++i < arithmeticExpression.Length && !currentChar.Equals(')'));

                    var propertyName = arithmeticExpression.Substring(start, i - start);
                    var arithmeticExpressionPart = _valueProvider.Get(new PropertyExpression(propertyName));
                    // A buffered '-' negates the value, so '-a' with a = 4 pushes -4.
                    var negatePart = valueBuilder.ToString() == "-";
                    valueBuilder.Clear();
                    // A property whose value is null counts as 0, so the operator beside it keeps
                    // its operand.
                    if (arithmeticExpressionPart != null)
                    {
                        var partValue = Convert.ToDouble(arithmeticExpressionPart, _cultureInfo);
                        stack.Push((negatePart ? -partValue : partValue).ToString(_cultureInfo));
                    }
                    else
                        stack.Push("0");

                    // The operator that ended the name was skipped by the scan, so it is pushed
                    // here as binary. A '-' right after a property is therefore always a
                    // subtraction.
                    if (_operators.Any(x => x.Key == currentChar))
                        stack.Push(currentChar.ToString());
                }
                else if (!char.IsWhiteSpace(currentChar))
                {
                    // Inside a group the index counts from the start of that group's inner text.
                    throw new FilteringException(FilteringError.NiepoprawnyZnakWWyrazeniuArytmetycznym, i);
                }
            }

            var exprs = stack.Reverse().ToList();
            stack.Clear(); //czyszczenie stosu, natrafiając znowu na nawias otwierający '(' rekurencyjnie zacznie się budowanie nowego stosu

            //zasada działania algorytmu:
            //budowanie stosu z wyrażeń arytmetycznych wraz z ewentualnym rozwiązywaniem podwyrażeń w nawiasach

            //rozwiązywanie stosu w kolejności: %,/,*,-,+
            foreach (var item in _operators)
                exprs = EvaluateArithmeticExpressions(exprs, item.Key.ToString(), item.Value);

            // Each pass folds one operator over the whole list: [2,+,3,*,4] becomes [2,+,12] and
            // then [14]. An empty or whitespace-only text leaves the list empty, so this indexing
            // throws.
            return Convert.ToDouble(exprs[0], _cultureInfo);
        }

        private List<string> EvaluateArithmeticExpressions(List<string> arithmeticExpressions, string currentOperator,
            Func<double, double, string> mathematicalOperation)
        {
            if (arithmeticExpressions.Any(x => x == currentOperator) == false)
                return arithmeticExpressions;

            //stosem nie da się poruszać w pętlach - zatem pracuje na liście
            for (var i = 1; i < arithmeticExpressions.Count - 1; i++)
            {
                if (arithmeticExpressions[i] == currentOperator)
                {
                    arithmeticExpressions[i] = mathematicalOperation(Convert.ToDouble(arithmeticExpressions[i - 1], _cultureInfo), Convert.ToDouble(arithmeticExpressions[i + 1], _cultureInfo));

                    //remove current and next item
                    arithmeticExpressions.RemoveAt(i + 1);
                    // i+1 is removed before i-1 so that the second index is not shifted. The
                    // result then sits at i-1, and i-- plus the loop increment reach the next
                    // operator: [6,/,3,/,2] becomes [2,/,2] and then [1].
                    arithmeticExpressions.RemoveAt(i - 1);

                    //start from next operator
                    i--;
                }
            }

            return arithmeticExpressions;
        }

        private char GetCurrencyDecimalSeparator()
        {
            if (_cultureInfo.NumberFormat.CurrencyDecimalSeparator.Length == 1)
                return _cultureInfo.NumberFormat.CurrencyDecimalSeparator[0];

            throw new ArgumentOutOfRangeException();
        }

        public override string ToString() => _arithmeticExpression ?? string.Empty;
    }
}
