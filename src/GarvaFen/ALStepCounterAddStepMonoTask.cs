/*
 * Defers a step-counter increment: addStep wraps the counter in a task and queues it with
 * ALMonoTaskMgr.instance, and the counter advances only when deal runs.
 */
using UnityEngine;

namespace GarvaFen {
    public class ALStepCounterAddStepMonoTask : _IALBaseMonoTask {
        private ALStepCounter _m_scStepCounter;
   
        // construction method
        public ALStepCounterAddStepMonoTask(ALStepCounter _stepCounter) {
            _m_scStepCounter = _stepCounter;
        }

        public static void addStep(ALStepCounter _stepCounter) {
            // Null counters are dropped here; the constructor does no such check.
            if(null == _stepCounter) {
                return;
            }
            ALStepCounterAddStepMonoTask _task = new ALStepCounterAddStepMonoTask(_stepCounter);         
            ALMonoTaskMgr.instance.addMonoTask(_task);
        }

        public void deal() {
            _m_scStepCounter.addDoneStepCount();
        }
    }
}
