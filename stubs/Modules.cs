// Stand-in for the engine's navigation and UI modules: only the members that the scripts call.
using System;

namespace UnityEngine.AI
{
    // Moves its object straight toward the destination at its speed until within stoppingDistance or stopped.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public bool isStopped;
        Vector3? destination;

        public void SetDestination(Vector3 target) => destination = target;

        public void Stop() => isStopped = true;

        void Update()
        {
            var way = (destination ?? transform.position) - transform.position;
            if (!isStopped && way.magnitude > stoppingDistance)
                transform.position += way * Math.Min(1, speed * Time.deltaTime / way.magnitude);
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new();

        public class ButtonClickedEvent
        {
            event Action listeners;

            public void AddListener(Action call) => listeners += call;
            public void Invoke() => listeners?.Invoke();
        }
    }
}
