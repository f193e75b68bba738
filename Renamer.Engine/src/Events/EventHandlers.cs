/*
 * Declares five event-handler delegate types, each taking the raising object and its own
 * event-args type, such as RuleSetChangedEventArgs, whose Item carries the newly attached rule
 * set.
 */
namespace Welmelio.Renamer.Engine.Events;

public delegate void FileRefreshEventHandler(object sender, FileRefreshEventArgs e);

public delegate void FileUpdateEventHandler(object sender, FileUpdateEventArgs e);

public delegate void RuleAppliedEventHandler(object sender, RuleAppliedEventArgs e);

public delegate void RuleSetChangedEventHandler(object sender, RuleSetChangedEventArgs e);

public delegate void DetectRenameFileEventHandler(object sender, DetectRenameFileEventArgs e);
