using System;
using Lorvomex.Common.Defs.VBAAware;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Delegat definiujący obsługę do walidacji różnych danych.
    /// </summary>
    public delegate IResult ValidateDataEventHandler(Object data, ValidateDataParameters validateParams);

    /// <summary>
    /// Delegat definiujący obsługę do zapisu różnychdanych.
    /// </summary>
    public delegate IResult WriteDataEventHandler(Object data, WriteDataParameters writeParams);
}
