// The start: plays the Unity player's part, turning typed lines into clicks and key presses.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static void Main()
	{
		menu_manager menu = Setup();
		string line;
		// The loop stops at end of input or once the stub's Application.Quit has set
		// quitRequested.
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			Enter(menu, line);
		}
	}

	public static menu_manager Setup()
	{
		// Every object the menu uses is built before the first frame runs; Frames reads back the
		// sprite of the Image on soundBtn.
		menu_manager menu = new GameObject("menu").AddComponent<menu_manager>();
		menu.soundBtn = new GameObject("soundBtn");
		menu.soundBtn.AddComponent<Image>();
		menu.sound_on = new Sprite { name = "sound_on" };
		menu.sound_off = new Sprite { name = "sound_off" };
		menu.inactiveObj = new GameObject("MusicON");
		menu.inactiveObj.SetActive(false);
		menu.loadingPanel = new GameObject("loadingPanel");
		menu.loadingSlider = new GameObject("loadingSlider").AddComponent<Slider>();
		menu.myAudioSourceBtnClick = new GameObject("click sound").AddComponent<AudioSource>();
		menu.loadingSound = new GameObject("loading sound").AddComponent<AudioSource>();
		Frames(menu);
		return menu;
	}

	public static void Enter(menu_manager menu, string line)
	{
		// Only "Escape" is deferred: it is latched into Input.pressed and read during the next
		// Update that Frames runs.
		if (line == "soundBtn")
		{
			menu.SetSound();
		}
		else if (line == "Escape")
		{
			// The key lasts one frame, because RunFrame clears it after Update.
			Input.pressed = KeyCode.Escape;
		}
		else
		{
			menu.OnButtonClick(new GameObject(line));
		}
		Frames(menu);
	}

	static void Frames(menu_manager menu)
	{
		// Runs at least one frame, then keeps stepping until all coroutines end, so the next line
		// is read only after waits and scene loads finish.
		do
		{
			menu.RunFrame();
		}
		while (MonoBehaviour.coroutinesRunning);
		Debug.Log("Sound icon: " + menu.soundBtn.GetComponent<Image>().sprite.name);
	}
}
