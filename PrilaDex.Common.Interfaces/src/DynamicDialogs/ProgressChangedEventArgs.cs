using System;

namespace PrilaDex.Common.Interfaces.DynamicDialogs
{
    public class ProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Stages of one progress run. Interupted keeps its spelling, since code refers to it by
        /// name.
        /// </summary>
        public enum ProcessState
        {
            Initialized,    //Przetwarzane, pierwsza wartość procentowa komunikatu
            ValueChanged,   //Przetwarzanie trwa, wartość procentowa komunikatu
            Interupted,     //Przetwarzanie przerwane
            Finished        //Przetwarzanie zakończone
        }

        public ProcessState State { get; }

        /// <summary>
        /// Percent value, as the state comments say; nothing here limits it to 0 through 100.
        /// </summary>
        public int Value { get; }

        public ProgressChangedEventArgs(ProcessState state, int value)
        {
            State = state;
            Value = value;
        }
    }
}
