/*
 * Runs a press-and-drag meter. A press starts a scan with a random step and a random limit. Each
 * drag frame grows a counter by a step that keeps increasing, and Update draws the counter, a
 * percentage and a progress bar from it. Leaving or releasing before the counter passes the limit
 * aborts and resets the scan; passing the limit ends it by showing denovo, or explodiu at 100
 * percent. Update also decides whether sett and inst are visible from the state of the other
 * panels. The settings read from PlayerPrefs mean enabled when they are 0.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class Tudo : MonoBehaviour
{
	public GameObject obj;
	public GameObject denovo;
	public GameObject percent;
	public int piris;
	public float pirispar;
	public float maispiris;
	public int maxvalor;
	public GameObject explodiu;
	public int isvibrate;
	public int isexplosion;
	public GameObject explosions;
	public GameObject aborted;
	public GameObject scan;
	public GameObject inst;
	public Transform fundo;
	public Transform moving;
	public bool scanning;
	public GameObject sett;
	public GameObject setts;
	public TextMesh piristext;
	public TextMesh percenttext;
	public float rawpercentage;
	public int percentage;

	public virtual void Start()
	{
		Application.targetFrameRate = 30;
		isexplosion = PlayerPrefs.GetInt("exp");
		isvibrate = PlayerPrefs.GetInt("vibra");
		piristext = obj.GetComponent<TextMesh>();
		percenttext = percent.GetComponent<TextMesh>();
	}

	public virtual void OnMouseDrag()
	{
		// pirispar holds the running float total and piris its truncation. With a step of 0.05,
		// the first drag call gives 0.05 (piris 0), the second adds 0.062, and so on. Growth stops
		// once piris passes maxvalor.
		if (scanning && piris <= maxvalor)
		{
			pirispar += maispiris;
			piris = (int) pirispar;
			maispiris += 0.012f;
			if (isvibrate == 0) Handheld.Vibrate();
		}
	}

	public virtual void OnMouseExit()
	{
		// Dragging off the collider mid-scan counts as an abort and gets the same reset as a
		// release.
		if (scanning && piris <= maxvalor)
		{
			piris = 0;
			pirispar = 0;
			maispiris = 0;
			maxvalor = 0;
			percentage = 0;
			var scale = moving.localScale;
			scale.x = 0;
			moving.localScale = scale;
			scanning = false;
			aborted.SetActive(true);
		}
	}

	public virtual void OnMouseUp()
	{
		// This does not check scanning, so any release while piris is not past maxvalor resets the
		// state and shows aborted, even with no scan running (0 <= 0).
		if (piris <= maxvalor)
		{
			piris = 0;
			pirispar = 0;
			maispiris = 0;
			maxvalor = 0;
			percentage = 0;
			var scale = moving.localScale;
			scale.x = 0;
			moving.localScale = scale;
			scanning = false;
			aborted.SetActive(true);
		}
	}

	public virtual void OnMouseDown()
	{
		// A scan starts only when denovo is hidden and no scan is running. The int Random.Range
		// excludes its maximum, so the limit falls in 22..322.
		if (!denovo.activeSelf && !scanning)
		{
			scanning = true;
			maispiris = Random.Range(0.05f, 0.1f);
			maxvalor = Random.Range(22, 323);
		}
	}

	public virtual void Update()
	{
		// sett is shown only when denovo, explodiu and setts are all hidden.
		if (!denovo.activeSelf)
			if (!explodiu.activeSelf)
				if (!setts.activeSelf) sett.SetActive(true);
				else sett.SetActive(false);
			else sett.SetActive(false);
		else sett.SetActive(false);
		// Escape resets and hides denovo, reloads scene 0 from explodiu or inst, and closes setts.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (denovo.activeSelf)
			{
				piris = 0;
				pirispar = 0;
				maispiris = 0;
				maxvalor = 0;
				percentage = 0;
				var scale = moving.localScale;
				scale.x = 0;
				moving.localScale = scale;
				scanning = false;
				denovo.SetActive(false);
			}
			if (explodiu.activeSelf) Application.LoadLevel(0);
			if (inst.activeSelf) Application.LoadLevel(0);
			if (setts.activeSelf)
			{
				setts.SetActive(false);
				sett.SetActive(true);
			}
		}
		if (setts.activeSelf) aborted.SetActive(false);
		// The bar is capped at fundo width minus 0.02 and is not recomputed after that until
		// something resets it. Otherwise it is the pirispar/maxvalor fraction of fundo, e.g.
		// 50/200 of width 4 gives 1.0.
		if (moving.localScale.x >= fundo.localScale.x - 0.02f)
		{
			var scale = moving.localScale;
			scale.x = fundo.localScale.x - 0.02f;
			moving.localScale = scale;
		}
		else if (scanning)
		{
			var scale = moving.localScale;
			scale.x = pirispar / maxvalor * fundo.localScale.x;
			moving.localScale = scale;
		}
		if (scanning)
		{
			scan.SetActive(true);
			aborted.SetActive(false);
		}
		else scan.SetActive(false);
		piristext.text = piris + "µP";
		// piris 23 maps to 0 and 273 to 100. Below 23 the value is negative, e.g. piris 0 gives
		// -9.2, which truncates to -9.
		rawpercentage = (piris - 23) / 2.5f;
		// Once percentage reaches exactly 100 it stays there until a reset sets it back to zero.
		if (percentage != 100) percentage = (int) rawpercentage;
		// For example, piris 300 gives 110.8, which truncates to 110 and is clamped to 100.
		if (percentage > 100) percentage = 100;
		percenttext.text = "Você é " + percentage + "% Piriguete.";
		// Since the limit is at most 322, a finishing piris can reach 323, which clamps to 100.
		// Only limits of 272 or more can end at 100.
		if (piris > maxvalor)
		{
			if (percentage < 100)
			{
				scanning = false;
				denovo.SetActive(true);
			}
			if (percentage == 100)
			{
				scanning = false;
				// explodiu is checked before it is activated, so explosions is enabled only on the
				// first frame of the finish and not again every frame.
				if (isexplosion == 0 && !explodiu.activeSelf) explosions.SetActive(true);
				explodiu.SetActive(true);
			}
		}
		// inst is shown only when no scan, aborted, denovo, explodiu or setts panel is active.
		if (!scan.activeSelf)
			if (!aborted.activeSelf)
				if (!denovo.activeSelf)
					if (!explodiu.activeSelf)
						if (!setts.activeSelf) inst.SetActive(true);
						else inst.SetActive(false);
					else inst.SetActive(false);
				else inst.SetActive(false);
			else inst.SetActive(false);
		else inst.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
