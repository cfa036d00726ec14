using UnityEngine;

public class CountDownTimer : MonoBehaviour {
    private float Count = 3; //카운트이닝의 기본시간
    private float CountDowncurrentTime; //현재시간을 저장해줄 변수
    private GameObject player; //플레이어를 찾아 줄것이다.
    private MonoBehaviour[] scripts; // 각종 스크립트들
    public GUIText Gui1;
    public bool IsgameStart; //게임이 시작됬는가?
   
    void Awake() //Start보다 먼저 호출 되고 한번 만 호출 되어집니다.
    {
        IsgameStart = false; //게임 스타트를 false로 만들어 준다.
        player = GameObject.Find("Player"); //Player라는 게임오브젝트를 찾아준다.
        scripts = player.GetComponents<MonoBehaviour>(); //Player의 스크립트들을 다 가져온다.
    }

    void Start () //게임 시작시 1번만 호출
    {
        CountDowncurrentTime = Time.time; //CountDowncurrentTime 의 시간 설정
    }
   
    void Update ()
    {
        // Each tick needs more than one second since the last, so starting from 3 the text shows
        // 2, then 1, and is cleared at about three seconds.
        if (Time.time - CountDowncurrentTime > 1 && Count >= 0) // 1초 보다 현재 시간이 크다면과 Count가 0초 이상일때
        {
            Count--;

            if (Count != 0)
            {
                Gui1.text = "" + Count.ToString(); //Count애 대한 텍스트를 대입
            }
        else
        {
            Gui1.text=""; //아니라면 텍스트를 없엔다
           
        }
        CountDowncurrentTime = Time.time; //시간 초기화
        }
        // Count holds whole numbers only, so the exact comparison with zero is reliable and runs
        // in the same frame the text is cleared.
        if (Count == 0)
        {
            IsgameStart = true;
            foreach (MonoBehaviour script in scripts)
            { //Player의 MonoBehaviour들을 불러와
                script.enabled = true; //Componets를 다시 컨트롤 하게 만들어준다.
            }
            // Disabling here stops Update, so the scripts are enabled only once.
            this.enabled = false; //카운드타이머 off
        }
    }

}//class
