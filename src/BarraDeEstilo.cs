/*
 * Animates a style meter for the current mission's style. While the shared static estado is 0,
 * Update reads that style's count from pontuacao.stylesSelecteds, caps it at 10, and eases the
 * bar's scale, position and texture tiling toward that fraction of max. Sounds and a particle
 * burst mark growth, shrinking and reaching full. PlayStyleBar, also called on enable, restarts
 * every bar at once because estado is static.
 */
using UnityEngine;
using GA;

public class BarraDeEstilo : MonoBehaviour {

    public AudioClip clip;
    public AudioClip clipFail;
    public AudioClip clipSuccess;

    public ParticleSystem particles;
    public float max = 2.5f;

    public pontuacao.Style estilo = pontuacao.Style.NULL;
    public TextMesh title;

    // 0 - mudando
    // 1 - normal
    static int estado = 0;
    
    Vector3 scaleTarget;
    Vector3 speedScale;
    Vector3 posTarget;
    Vector3 speedPos;
    float innerTimer;
    Vector3 oldScale;

    float oldEstiloCount;
    float currentEstiloCount;

    Vector3 pos;


    void Start ()
    {
        scaleTarget = transform.localScale;
        oldScale = scaleTarget;
        speedScale = Vector3.zero;

        posTarget = transform.localPosition;
        speedPos = Vector3.zero;

        // Without mission data there is no style to show, so the bar's parent and the "Go" object
        // are hidden.
        if(Mission.data == null)
        {
            transform.parent.gameObject.SetActive(false);
            transform.parent.parent.parent.Find("Go").gameObject.SetActive(false);
        }
        else
        {
            estilo = Mission.data.estilo;
            title.text = Translator.text(CartaResource.convertStyleToString[estilo]);

            // Each child TextMesh under the title is given the same translated text.
            for(int i = 0; i < title.transform.childCount; i++)
            {
                title.transform.GetChild(i).GetComponent<TextMesh>().text = title.text;
            }
        }
    }

    void OnEnable ()
    {
        PlayStyleBar();
    }

    void Update()
    {
        if(estado == 0)
        {
            currentEstiloCount = 0;
            if(pontuacao.stylesSelecteds.ContainsKey(estilo))
            {
                currentEstiloCount += pontuacao.stylesSelecteds[estilo];
            }
            else
            {
                currentEstiloCount = 0f;
            }

            if(currentEstiloCount > 10)
            {
                currentEstiloCount = 10;
            }

            // Example: count 4 with max 2.5 gives a fraction of 0.4, texture tiling 0.4, target
            // width 1.0 and centre x 0.5. This keeps the bar's left edge fixed.
            scaleTarget.x = (float)(currentEstiloCount / 10);
            scaleTarget.x = Mathf.Min(1, scaleTarget.x);  

            renderer.material.mainTextureScale = new Vector2(scaleTarget.x, 1);

            scaleTarget.x *= max;

            posTarget.x = (float)scaleTarget.x / 2;

            transform.localPosition = Vector3.SmoothDamp(transform.localPosition, posTarget, ref speedPos, 0.5f);
            transform.localScale = Vector3.SmoothDamp(transform.localScale, scaleTarget, ref speedScale, 0.5f);

            // The particles sit at the bar's current right edge, slightly in front of it.
            pos = transform.localPosition;
            pos.x += transform.localScale.x / 2;
            pos.z -= 0.5f;
            particles.transform.localPosition = pos;

            // Once the scale is within 0.05 of the target, the bar waits for 1.1 particle
            // lifetimes. It then sets estado to 1, which stops every bar.
            if(Vector3.Distance(transform.localScale, scaleTarget) < 0.05f)
            {
            	if(innerTimer > particles.startLifetime * 1.1f)
                {
                    particles.gameObject.SetActive(false);
                    estado = 1;
                }

                // The success sound plays once when the count first reaches 10. oldEstiloCount
                // only tracks crossings of 10.
                if(oldEstiloCount != 10 && currentEstiloCount == 10)
                {
                    AudioSource.PlayClipAtPoint(clipSuccess, Vector3.zero);
                    oldEstiloCount = currentEstiloCount;
                }
                else if(oldEstiloCount == 10 && currentEstiloCount < 10)
                {
                    oldEstiloCount = currentEstiloCount;
    
                }
                innerTimer += Time.deltaTime;
        	}

            // This compares against last frame's target, not the eased scale, so sounds play only
            // when the target changes.
            if(scaleTarget.magnitude > oldScale.magnitude)
            {
                AudioSource.PlayClipAtPoint(clip, Vector3.zero);

                particles.gameObject.SetActive(false);
                particles.gameObject.SetActive(true);

                innerTimer = 0F;
            }
            else if (scaleTarget.magnitude < oldScale.magnitude && !goButton.clicked)
            {
                AudioSource.PlayClipAtPoint(clipFail, Vector3.zero);
            }

            oldScale = scaleTarget;
        }
    }

    public static void PlayStyleBar()
    {
        estado = 0;
    }
}
