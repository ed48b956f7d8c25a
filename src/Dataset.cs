/*
 * A plain holder of three doubles, X1, Y1 and K, each a property over its own field.
 */
namespace SmithChart
{
	public class Dataset
	{
        private double _x1;
        private double _y1;
		private double _k;
		
		public double X1
		{
			get{return _x1;}
			set{_x1=value;}
		}

		public double Y1
		{
			get{return _y1;}
			set{_y1=value;}
		}

		public double K
		{
			get{return _k;}
			set{_k=value;}
		}
	}
}
