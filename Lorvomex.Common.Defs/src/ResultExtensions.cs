using System;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Metody rozszerzające dla <see cref="IResult"/>
    /// </summary>
    public static class ResultExtensions
    {
        /// <summary>
        /// Pierwsza informacja dla użytkownika z rezultatu, a gdy jej brak - pierwsza niepusta
        /// z podrezultatów (przeszukiwanie w głąb). Pusty łańcuch, gdy nie ma żadnej.
        /// </summary>
        public static string GetTopLevelUserInfo(this IResult result)
        {
            if (result == null)
                return string.Empty;

            string[] usersInfos = result.UsersInfos;
            if (usersInfos != null && usersInfos.Length != 0)
                return usersInfos[0];

            if (result.Subresults != null)
            {
                foreach (IResult subresult in result.Subresults)
                {
                    string topLevelUserInfo = GetTopLevelUserInfo(subresult);
                    if (topLevelUserInfo != string.Empty)
                        return topLevelUserInfo;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Czy rezultat (lub któryś z podrezultatów) zawiera jakikolwiek błąd.
        /// </summary>
        public static bool HasErrors(this IResult result)
        {
            return result.HasErrors(false);
        }

        /// <summary>
        /// Verify w formie rozszerzenia (result.Verify()): jak CResult.Verify rzuca wyjątek dla
        /// rezultatu z błędami, w przeciwnym razie oddaje rezultat.
        /// </summary>
        public static IResult Verify(this IResult result)
        {
            return CResult.Verify(result);
        }

        /// <summary>
        /// Sprawdzenie parametrów w łańcuchu (CResult.New(...).Validate((wartość, "nazwa", dopuszczalnyNull), ...)):
        /// parametr o wartości null, który nie dopuszcza nulla, dodaje do rezultatu błąd walidacji
        /// (jak EVRIVIKParamsValidator z CParamValidator). Oddaje ten sam rezultat.
        /// </summary>
        public static CResult Validate(this CResult result, params (object Value, string Name, bool AllowNull)[] parameters)
        {
            foreach (var parameter in parameters)
            {
                if (parameter.AllowNull)
                    continue;
                result.Add(EVRIVIKParamsValidator.Validate(result.FinishedOperationDescription, new CParamValidator(parameter.Name, parameter.Value, null)));
            }
            return result;
        }
    }
}
