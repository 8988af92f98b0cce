/*
 * Drives scene transitions with a full-screen black image: Fade records the gate, maps it to a
 * scene name and starts a transition that Update advances each frame. A fade to black ends by
 * loading the mapped scene asynchronously while updating optional progress widgets, and a fade
 * from black ends by hiding the image. The static Gate keeps the last gate name across scene
 * loads, and Instance points at the most recently awakened manager. While a transition runs and
 * EasyJ is set, the joystick and button images fade opposite to the screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FadeManager : MonoBehaviour {

  private static FadeManager mf;
  public static FadeManager Instance
  {
    get { return mf; }
    set{ mf = value; }
  }

  public Image fadeImage;
  private bool isIntransition;
  //Circle loading
  public Image bar;
  public Text txt;
  public Image publi;

  private float transition;
  private float transition2;
  private bool isShowing;
  private float duration;
  private string scene;
  public static string Gate;
  private EasyJoystick EJ;
  private GameObject SG;
  public GameObject EasyJ;
  public GameObject JV;
  public GameObject But;
  public GameObject ButCenter;
  private bool activate;

  void Awake()
  {
    Instance = this;
    fadeImage.enabled = false;
  }
  //Cuando el personaje entra en el collider la cámara se desvanece a negro
  //por x segundos y luego carga la escena
  public void Fade(string gate, bool showing, float duration, bool active)
  {
    // Gate keeps the raw name so the next scene can find the teleport object with that name, while
    // scene becomes the scene that contains it; for example, Room_1C_Primera loads Primera_Planta.
    // Names that are not listed are used as scene names unchanged.
    Gate = gate;
    scene = gate;
    activate = active;
    if (scene == "Inicio_1" || scene == "Inicio_0")
    {
      scene = "Inicio";
    }
    else if (scene == "Path_1" || scene == "Path_2")
    {
      scene = "Path";
    }
    else if (scene == "Town_1" || scene == "Town_2")
    {
      scene = "NigthCreek";
    }
    else if (scene == "Corridors_1" || scene == "Corridors_2" || scene == "Corridors_3" || scene == "Corridors_4")
    {
      scene = "Corridors";
    }
    else if (scene == "Salida_principal")
    {
      scene = "Entrada_Hospital";
    }
    else if (scene == "Ascensor_principal" || scene == "Escalera_principal" || scene == "Pasillo_principal" || scene == "Room_0A_principal" || scene == "Room_0B_principal")
    {
      scene = "Planta_principal";
    }
    else if (scene == "Room_0C_principal" || scene == "Room_0D_principal" || scene == "Room_0E_principal" || scene == "Room_0F_principal" || scene == "Room_0G_principal")
    {
      scene = "Planta_principal";
    }
    else if (scene == "Room_1A_Primera" || scene == "Room_1B_Primera" || scene == "Room_1C_Primera" || scene == "Room_1D_Primera" || scene == "Room_1E_Primera" || scene == "Room_1F_Primera")
    {
      scene = "Primera_Planta";
    }
    else if (scene == "Ascensor_sub" || scene == "Acolchada_subplanta" || scene == "Room_01_subplanta" || scene == "Room_02_subplanta" || scene == "Room_03_subplanta" || scene == "Room_04_subplanta" || scene == "Room_05_subplanta" || scene == "Morgue_01_subplanta" || scene == "Morgue_02_subplanta" || scene == "Morgue_03_subplanta")
    {
      scene = "Sub_Planta";
    }
    else if (scene == "Ascensor_deposit")
    {
      scene = "Deposit";
    }

    fadeImage.enabled = true;
    isShowing = showing;
    isIntransition = true;
    this.duration = duration;
    // A fade to black starts fully clear at 0 and a fade from black starts fully black at 1;
    // transition2 always restarts at 1 for the control images.
    transition = (isShowing) ? 0 : 1;
    transition2 = 1;
  }

  // Update is called once per frame
  void Update()
  {
    if(!isIntransition)
      return;

    // A fade to black takes duration seconds and a fade back takes half of that: with a duration
    // of 2 the value falls by 1 per second and is done after about 1 second.
    transition += (isShowing) ? Time.deltaTime * (1 / duration) : -Time.deltaTime * (2 / duration);
    fadeImage.color = Color.Lerp(new Color(0, 0, 0, 0), Color.black, transition);

    transition2 -= (isShowing) ? Time.deltaTime * (1 / duration) : -Time.deltaTime * (2 / duration);

    if(EasyJ != null)
    {
      //El checker, Shoot y Reload
      JV.GetComponentsInChildren<Image>()[0].color = Color.Lerp(new Color(255, 255, 255, 0), Color.white, transition2);
      JV.GetComponentsInChildren<Image>()[1].color = Color.Lerp(new Color(255, 255, 255, 0), Color.white, transition2);
      JV.GetComponentsInChildren<Image>()[2].color = Color.Lerp(new Color(255, 255, 255, 0), Color.white, transition2);
      But.GetComponentInChildren<Image>().color = Color.Lerp(new Color(255, 255, 255, 0), Color.white, transition2);
      ButCenter.GetComponentInChildren<Image>().color = Color.Lerp(new Color(255, 255, 255, 0), Color.white, transition2);
      ButCenter.GetComponentInChildren<Text>().color = Color.Lerp(new Color(255, 255, 255, 0), Color.white, transition2);
      EasyJ.GetComponent<EasyJoystick>().enable = true;
    }

    // The end test is strict, so the last step overshoots past 0 or 1; Lerp clamps it, leaving the
    // image fully black or fully clear.
    if (transition > 1 || transition < 0)
    {
      isIntransition = false;
      if (isShowing)
      {
        StartCoroutine(LoadScreen(scene));
      }
      else
      {
        fadeImage.enabled = false;
      }
    }
  }

  IEnumerator LoadScreen(string escena)
  {
    AsyncOperation async = SceneManager.LoadSceneAsync(escena);
    // Without any progress widget the scene still loads, but this coroutine does not wait for it.
    if(bar != null || txt != null || publi != null)
    {
      while (!async.isDone)
      {
        // [0, 0.9] > [0, 1]
        float progress = Mathf.Clamp01(async.progress / 0.9f);
        //Carga del círculo
        if (bar != null) bar.fillAmount = progress;
        //Texto de carga completada
        if (txt != null) txt.text = "加载中: " + progress * 100 + "%";
        if(publi != null)
        {
          publi.enabled = true;
        }
        if (async.progress == 0.9f && txt != null)
        {
          txt.text = "完成";
        }
        //desactivar joystick loading
        if (EasyJ != null)
        {
          EasyJ.GetComponent<EasyJoystick>().enable = false;
        }
        yield return null;

      }
    }
    //desactivar joystick loading
    if (EasyJ != null)
    {
      // The joystick stays disabled after the load until Update enables it during the next
      // transition.
      EasyJ.GetComponent<EasyJoystick>().enable = false;
    }
  }

}
