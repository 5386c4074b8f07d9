/*
 * Animates a sprite sheet by stepping the main texture offset through col_count by row_count
 * cells, advancing one cell every step_times Update calls.
 */
using UnityEngine;

public class pic_move : MonoBehaviour
{
	public Vector2 size = new Vector2(0.25f, 0.25f);
	public Vector2 pic_size = new Vector2(1f, 1f);
	public int step_times = 1;
	
	private Vector2 offset = Vector2.zero;
	
	private int curr_step_time = 0;
	
	private int col_num = 0;
	private int row_num = 0;
	private int real_row_num = 0;
	
	public int col_count = 8;
	public int row_count = 1;
	public bool size_auto = true;
	public bool pic_size_auto = false;
	public bool first_is_down = true;
	void Start()
	{
		if(size_auto)
		{
			// With auto size each cell spans 1/col_count by 1/row_count, e.g. 8 by 1 gives 0.125
			// by 1.
			size.x = 1f/col_count;
			size.y = 1f/row_count;
		}
		if(pic_size_auto)
		{
			pic_size.x = 1f/col_count;
			pic_size.y = 1f/row_count;
		}
	}
	
	void Update()
	{
		if(curr_step_time % step_times == 0)
		{
			// The offset computed in the previous step is applied before the next one is computed,
			// so the first step shows offset zero.
			renderer.material.SetTextureOffset("_MainTex", offset);
			renderer.material.SetTextureScale("_MainTex",pic_size);
			
			if(first_is_down)
			{
				// Row_num 0 maps to row index row_count - 1, the highest offset.
				real_row_num = row_count-row_num - 1;
			}
			
			offset.x = size.x * col_num;
			offset.y = size.y * real_row_num;
			
			col_num++;
			if(col_num >= col_count)
			{
				col_num = 0;
				row_num++;
				if(row_num >= row_count)
				{
					row_num = 0;
				}
			}
		}
		
		curr_step_time++;
	}
}
