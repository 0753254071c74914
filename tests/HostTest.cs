using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics: tests run one at a time, each from a fresh boot of the host,
// with every static field set back to its start value (its type's initializer is run again).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest : IDisposable {
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected HostTest() {
		foreach (var type in new[] { typeof(Game), typeof(Engine), typeof(Host) }.SelectMany(t => t.Assembly.GetTypes()))
			if (!type.IsGenericTypeDefinition && !type.Name.Contains('<')) {
				foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!field.IsLiteral && !field.IsInitOnly)
						field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				// Runs the static constructor again, which the runtime would otherwise run once
				// per process.
				if (type.TypeInitializer != null)
					unsafe { ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())(); }
			}
		// Every test sees the same random values.
		UnityEngine.Random.seed = 1;
		// Redirected before Boot so the boot's own output is captured too.
		Console.SetOut(output);
		Host.Boot();
	}

	// Runs the commands as typed at the host and returns what they printed.
	protected string Run(params string[] commands) {
		int start = output.GetStringBuilder().Length;
		foreach (var command in commands) Host.Run(command);
		return output.ToString().Substring(start);
	}

	protected const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

	protected static int[,] Grid() => (int[,])typeof(Game).GetField("grid", Private).GetValue(Game.obj);

	// Sets Game's board, given as rows (y) of columns (x).
	protected static void SetGrid(params int[][] rows) {
		var grid = Grid();
		for (int y = 0; y < 4; y++)
			for (int x = 0; x < 4; x++) grid[x, y] = rows[y][x];
	}

	protected static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

	protected static bool Visible(string name) => GameObject.Find(name);

	public void Dispose() => Console.SetOut(console);
}
