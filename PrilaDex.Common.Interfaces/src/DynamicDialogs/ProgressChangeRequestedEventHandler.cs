/*
 * Handler signature for ProgressChangeRequested: a sender plus ProgressChangeRequestedEventArgs.
 */
namespace PrilaDex.Common.Interfaces.DynamicDialogs;

public delegate void ProgressChangeRequestedEventHandler(object sender, ProgressChangeRequestedEventArgs args);
