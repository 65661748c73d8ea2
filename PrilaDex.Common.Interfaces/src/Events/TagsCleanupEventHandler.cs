/*
 * Handler delegate for ICardIndexTagRepository's CleanupRequested event.
 */
namespace PrilaDex.Common.Interfaces.Events;

public delegate void TagsCleanupEventHandler(object sender, TagsCleanupEventArgs e);
