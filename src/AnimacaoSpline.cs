/*
 * Moves an object along a Bezier spline using a three-state machine run from Update. State 0
 * rewinds the iterator and starts, state 1 advances by speed per second until the iterator passes
 * the end, and state 2 enables toEnableAtEnd and can rewind and deactivate the object. OnEnable
 * sets initialEstado, and Tap restarts a finished run, first randomizing the inner control points
 * if asked.
 */
using UnityEngine;


public class AnimacaoSpline : MonoBehaviour
{
	public BezierSplineComponent spline;
    public float speed = 1f;
    public float speedIncrease = 0;
    protected Vector3 up = Vector3.up;
    public bool rotate = false;
    public bool reverseAtEnd = false; 
    /// <summary>
    /// The default 2 means that enabling the object leaves it idle at the start until it is tapped.
    /// </summary>
    public int initialEstado = 2;
    public bool clickable = true;

    public bool randomize = false;
    public float randomLimitMinX = -13.3f;
    public float randomLimitMaxX = 13.3f;
    public float randomLimitMinY = -10f;
    public float randomLimitMaxY = 10f;
    /// <summary>
    /// The randomized indices run from randomizeInitialPoint up to but not including
    /// randomizeFinalPoint. With 5 points and the defaults, indices 1 to 3 move while 0 and 4 stay
    /// put.
    /// </summary>
    public float randomizeInitialPoint = 1;
    public float randomizeFinalPoint = -1;

    public bool resetAtEnd = true;
    public bool disableAtEnd = true;
    public bool move = true;
    public AudioClip soundOnStart;
    
    public GameObject[] toEnableAtEnd;

    /**
     * Estados
     *  0 - inicio: seta as variaveis
     *  1 - caminhando
     *  2 - disable/voltar pro inicio e pausar
     **/
    public int estado = 0;
    protected BaseSpline.SplineIterator m_iter;
    
    void Start()
    {
        // The iterator only exists after Start, which is why OnEnable checks it for null before
        // positioning.
        this.m_iter = this.spline.Spline.GetIterator();
        this.m_iter.SetTransform(this.spline.transform);
        this.m_iter.Iterate(0);

        if(randomizeFinalPoint == -1)
        {
            // -1 is replaced by the last point's index, so the end point is never randomized.
            randomizeFinalPoint = spline.Spline.m_points.Count - 1;
        }
    }
	
	public void Update()
	{
        if(estado == 0)
        {
            m_iter.Reset();
            m_iter.Iterate(0);
            setPosition();
            setRotation();
            estado = 1;
            if(soundOnStart != null)
            {
                AudioSource.PlayClipAtPoint(soundOnStart, Vector3.zero);
            }
        }
        else if(estado == 1)
        {
            m_iter.Iterate(speed * Time.deltaTime);
            // Speed grows by speedIncrease every second, so the object speeds up along the path.
            speed += speedIncrease * Time.deltaTime;
            setPosition();
            setRotation();
            if(m_iter.IsOnceOut())
            {
                estado = 2;
				if(reverseAtEnd)
				{
					// The reversed points are rebuilt so the next run goes back the other way.
					spline.Spline.ReversePoints();
					spline.Spline.Build();
				}
            }
        }
        else if(estado == 2)
        {
            // State 2 repeats every frame until the object is deactivated. With disableAtEnd
            // false, these objects are set active again each frame.
            foreach(GameObject current in toEnableAtEnd)
            {
                current.SetActive(true);
            }
            if(resetAtEnd)
            {
                m_iter.Reset();
                m_iter.Iterate(0);
                setPosition();
                setRotation();
            }
            if(disableAtEnd)
            {
                this.gameObject.SetActive(false);
            }
        }
	}

    public void OnEnable()
    {
        this.estado = this.initialEstado;
        if(m_iter != null)
        {
            m_iter.Reset();
            m_iter.Iterate(0);
            setPosition();
            setRotation();
        }
    }

    protected void setPosition()
    {
        if(move)
        {
            this.transform.position = m_iter.GetPosition();
        }
    }

    protected void setRotation()
    {
        if(rotate)
        {
            // Vector3.Angle is unsigned (0 to 180), so the tilt only follows the tangent's angle
            // from the left axis.
            float x = Vector3.Angle(Vector3.left, m_iter.GetTangent());
            this.transform.eulerAngles = new Vector3(0, 180, x - 90);
        }
    }

    private void Tap()
    {
        // Only restarts a run that has finished and is idle in state 2.
        if(this.estado == 2 && clickable)
        {
            if(randomize)
            {
                RandomizeIntermiadiryPoints();
            }
            this.estado = 0;
        }
    }

    private void RandomizeIntermiadiryPoints()
    {
        int i = 0;
        foreach(BezierSpline.BezierSplinePoint current in this.spline.Spline.m_points)
        {
            if(i >= randomizeInitialPoint && i < randomizeFinalPoint)
            {
                Vector3 pos = current.m_point;
                pos = new Vector3(Random.Range(randomLimitMinX, randomLimitMaxX), Random.Range(randomLimitMinY, randomLimitMaxY), pos.z);
                current.m_point = pos;
                this.spline.Spline.m_points[i] = current;
            }
            i++;
        }
        // After moving points the spline is rebuilt and a new iterator is taken from it. State 0
        // then rewinds that iterator to the start.
        this.spline.Spline.Build();
        this.m_iter=this.spline.Spline.GetIterator();
        this.m_iter.SetTransform(this.spline.transform);
        m_iter.Reset();
    }
}
