// Does iikoFront's part for the plug-in and no more: the log, the host's operations, start and stop.
// Usage: dotnet run --project examples/Host -- <terminal name> <restaurant name> <department code>
using System;
using Resto.Front.Api;

// Both host services are set before the plug-in is built, since its start reads them.
PluginContext.Log = new ConsoleLog();
PluginContext.Operations = new CommandLineOperations(args);
// Building the entry point starts the plug-in and Dispose stops it straight away.
new Plugin.EntryPoint().Dispose();

class ConsoleLog : ILog
{
    public void Info(string message) => Console.WriteLine($"INFO  {message}");
    public void Warn(string message) => Console.WriteLine($"WARN  {message}");
    public void Error(string message) => Console.WriteLine($"ERROR {message}");
    public void Error(string message, Exception exception) => Console.WriteLine($"ERROR {message} ({exception.GetType().Name})");
}

class CommandLineOperations(string[] args) : IOperationService
{
    /// <summary>
    /// A new Id on every call; with fewer than three arguments these throw
    /// IndexOutOfRangeException.
    /// </summary>
    public Terminal GetHostTerminal() => new() { Id = Guid.NewGuid(), Name = args[0] };
    public Restaurant GetHostRestaurant() => new() { Name = args[1], DepartmentCode = args[2] };
}
