using System;
using Lorvomex.Common.Defs.VBAAware;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Delegat definiujący obsługę informacji o wyniku interakcji z użytkownikiem
    /// </summary>
    public delegate InteractionResult UserInteractionMessageHandler(object owner, string message, string title, PossibleInteractions possibleInteractions, InteractionType interactionType, DefaultInteraction defaultInteraction);

    /// <summary>
    /// Delegat definiujący obsługę rezultatu zamierzonej interakcji użytkownika
    /// </summary>
    public delegate InteractionResult UserInteractionResultHandler(object owner, string message, string title, PossibleInteractions possibleInteractions, InteractionType interactionType, DefaultInteraction defaultInteraction, IResult result, bool showSubIResults, int numberOfSubResultsToShow, bool showInnerExceptions, int numberOfInnerExceptionsToShow);

    /// <summary>
    /// Delegat definiujący obsługę do walidacji różnych danych.
    /// </summary>
    public delegate IResult ValidateDataEventHandler(Object data, ValidateDataParameters validateParams);

    /// <summary>
    /// Delegat definiujący obsługę do zapisu różnychdanych.
    /// </summary>
    public delegate IResult WriteDataEventHandler(Object data, WriteDataParameters writeParams);
}
