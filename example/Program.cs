// Plays the game's part: hands the script its variables (name=value arguments), creates it, calls
// Main() and prints what it asked of the engine's stand-in.
using System;

RMScript map = new RMScript();
foreach (string arg in args)
{
    int split = arg.IndexOf('=');
    map.Variables[arg.Substring(0, split)] = arg.Substring(split + 1);
}

map.Main();

foreach (string call in map.Calls)
    Console.WriteLine(call);

foreach (Trigger trigger in map.Triggers)
{
    Console.WriteLine($"Trigger {trigger.ID} {trigger.Name}: active={trigger.Active} runImmediately={trigger.RunImmediately} loop={trigger.Loop} priority={trigger.Priority} options={trigger.Option1},{trigger.Option2}");
    foreach (string condition in trigger.Conditions)
        Console.WriteLine("  if " + condition);
    foreach (string effect in trigger.Effects)
        Console.WriteLine("  do " + effect);
}
