namespace CALRIZATermKL6831KL6841.Commands
{
    /// <summary>
    /// Each call performs one complete exchange and reports failure only by throwing, never by a
    /// return value.
    /// </summary>
    interface ICommand
    {
        // Executes the concrete command. 
        // In case of any error a specific exception is thrown.
        void Execute();
    }
}
