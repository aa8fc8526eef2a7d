// The host's part: builds the lobby scene, then reads typed lines and runs one frame after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

CustomAdsHandlar.jsonUrl = args[0];
NotificationUtils.packageName = "com.example.slotlobby";
// As if the fortune wheel, not in this code, had won the player a purchase bonus.
World.player = new Player { wheel_purchase_bonus = 15 };
LobbyScene.Build();
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	GameObject go = GameObject.Find(words[0]);
	Type game = typeof(Player).Assembly.GetType(words[0]);
	if (words[0] == "touch")
		UICamera.currentTouch.pos = Vector(words[1]);
	else if (words[0] == "wait")
		LobbyScene.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
	else if (words[0] == "show")
		LobbyScene.Show();
	else if (go != null && words.Length > 1)
	{
		ParameterInfo parameter = go.GetComponents<MonoBehaviour>().Select(b => b.GetType().GetMethod(words[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			.FirstOrDefault(m => m != null)?.GetParameters().FirstOrDefault();
		go.SendMessage(words[1], parameter == null || words.Length < 3 ? null : Argument(parameter.ParameterType, words[2]));
	}
	else if (game != null && words.Length > 1)
	{
		try
		{
			game.GetMethod(words[1]).Invoke(null, null);
		}
		catch (Exception e)
		{
			Debug.LogError(e.GetBaseException().GetType().Name + ": " + e.GetBaseException().Message);
		}
	}
	else
		Console.WriteLine("no object or class " + words[0]);
	Engine.Frame(LobbyScene.Step);
}
LobbyScene.Show();

static Vector2 Vector(string text)
{
	float[] xy = text.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
	return new Vector2(xy[0], xy[1]);
}

// A number, true or false, x,y, or another object's name standing for its component of that type.
static object Argument(Type type, string text)
{
	if (type == typeof(Vector2))
		return Vector(text);
	if (typeof(Component).IsAssignableFrom(type))
		return GameObject.Find(text).GetComponents<Component>().First(type.IsInstanceOfType);
	return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
}
