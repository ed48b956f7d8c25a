/*
 * Carries the parameters of a frequency sweep: start, stop and step frequency plus a sweep type,
 * all stored as doubles with plain accessors and no check that start, stop and step agree.
 */
namespace SmithChart {
    public class FrequencySweepParams {

        private double sweeptype;
        private double dStartFrequency;
        private double dStopFrequency;
        private double dStepFrequency;

        public double Sweeptype { get { return sweeptype; } set { sweeptype = value; } }
        public double StartFrequency { get { return dStartFrequency; } set { dStartFrequency = value; } }
        public double StopFrequency { get { return dStopFrequency; } set { dStopFrequency = value; } }
        public double StepFrequency { get { return dStepFrequency; } set { dStepFrequency = value; } }
    }//class FrequencySweepParams
}//namespace
