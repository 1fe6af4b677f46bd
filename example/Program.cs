// Plays Unity's part and a caller's, no more: it makes the LogAgent component, fills its Inspector
// fields and calls Awake as Unity does, then sends each line of standard input through LogAgent.
// Arguments: <logLevel> <curState> <nameType>.
using System;
using System.Reflection;
using Log;

LogAgent agent = new LogAgent();
agent.logLevel = Enum.Parse<Logger.LogType>(args[0]);
agent.curState = int.Parse(args[1]);
typeof(LogAgent).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(agent, null);
ExampleModel model = new ExampleModel(int.Parse(args[2]));

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] parts = line.Split(' ', 2);
    string format = parts.Length > 1 ? parts[1] : "";
    switch (parts[0])
    {
        case "Info":
            LogAgent.Info(model, format);
            break;
        case "Warning":
            LogAgent.Warnning(model, format);
            break;
        case "Error":
            LogAgent.Error(model, format);
            break;
    }
}

/// <summary>
/// A caller's model, named "Example", with the name type given on the command line.
/// </summary>
class ExampleModel : IModel
{
    private readonly int nameType;

    public ExampleModel(int nameType)
    {
        this.nameType = nameType;
    }

    public string OutPutModel()
    {
        return "Demo";
    }

    public int GetNameType()
    {
        return nameType;
    }

    public string GetName()
    {
        return "Example";
    }
}
