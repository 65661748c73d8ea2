/*
 * Handler signature for ProgressChanged: a sender plus this namespace's ProgressChangedEventArgs.
 */
namespace PrilaDex.Common.Interfaces.DynamicDialogs;

public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs args);
