/*
 * Callback shapes for the writing layer: each takes a sender and a typed event-args object and
 * returns nothing. IMediaWriter's error, progress, per-file and state events use four of them.
 */
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.MediaWriter
{
    public delegate void WritingOperationDelegate ( object sender , WritingEventArgs evtArg );
    public delegate void WriteErrorDelegate ( object sender , WriteErrorEventArgs evtArg );
    public delegate void WritingArchivalSetHandler ( object sender , WritingCompletedEventArgs obj );

    public delegate void FileWriteErrorHandler ( object sender , ArchivalFileWriteErrorEventArg evtArg );

    public delegate void FileWrittenDelegate ( object sender , FileWrittenEventArgs evtArg );

    public delegate void ProgressDelegate ( object sender , ProcessProgressEventArgs evtArg );

    public delegate void ProcessStateChangedHandler ( object sender , ProcessStateEventArgs evtArg );

}
