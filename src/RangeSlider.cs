/*
 * Models a two-handle horizontal range control. It stores left and right x positions and a top,
 * builds a handle rectangle at each position, hit-tests mouse points to record which part is
 * active, and paints a bar between the handles with the handles over it. The constructor scales
 * handle sizes to screen DPI before SetBounds, because the rectangles are built from those sizes
 * and top_. SetTop does not rebuild the rectangles, so handles only move after the next SetBounds
 * call.
 */
using System;
using System.Drawing;



/// <summary>
/// Class
/// </summary>
internal sealed class RangeSlider
{
	int left_;
	Rectangle rectLeft_;
	int right_;
	Rectangle rectRight_;
	public int activePart;
	int top_;
	int thumbWidth_;
	public bool isActive;
	int movedWidth_;

	/// <summary>
	/// These starting values are replaced by UpdateScale in the constructor.
	/// </summary>
	int buttonW_ = ConstantProvider.GetInt(42);
	int buttonH_ = ConstantProvider.GetInt(55);
	int minW_    = ConstantProvider.GetInt(31);

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="left">左位置</param>
	/// <param name="right">右位置</param>
	/// <param name="top">上位置</param>
	public RangeSlider(int left, int right, int top)
	{
		// Must run before SetBounds, since the handle rectangles take their size from the scaled
		// fields.
		UpdateScale();

		//フィールドを初期化
		top_ = top;
		// top_ is assigned just before this because SetBounds places both rectangles at top_.
		SetBounds(left, right);
		activePart = ConstantProvider.GetInt(5); //なにも選択していないモード
	}//RangeSlider()

	/// <summary>
	/// 解像度に合わせて大きさを調整する
	/// </summary>
	private void UpdateScale()
	{
		float scaleH = 0;
		// A Graphics for the desktop window handle reports the screen DPI.
		Graphics e = Graphics.FromHwnd(IntPtr.Zero);
		try
		{
			// The scale is the current DPI divided by a provider base value, and each scaled size
			// below is truncated to int.
			float scaleW = e.DpiX / ConstantProvider.GetFloat(0);
			scaleH = e.DpiY / ConstantProvider.GetFloat(0);

			buttonW_ = (int)(ConstantProvider.GetFloat(22) * scaleW);
			buttonH_ = (int)(ConstantProvider.GetFloat(11) * scaleH);
			minW_    = (int)(ConstantProvider.GetFloat(13) * scaleW);
		}
		finally
		{
			if (e != null)
			{
				e.Dispose();
			}//
		}
	}//UpdateScale()

	/// <summary>
	/// 親指部分の長さを保存する
	/// </summary>
	public void RecalculateSpan()
	{
		// This is a snapshot that SetBounds does not refresh, so it goes stale until called again.
		thumbWidth_ = right_ - left_;
	}//RecalculateSpan()

	/// <summary>
	/// 移動後の幅を更新する
	/// </summary>
	public void RecalculateLastSpan()
	{
		movedWidth_ = right_ - left_;
	}//RecalculateLastSpan()

	/// <summary>
	/// 移動後の幅を返す
	/// </summary>
	/// <returns>移動後の幅</returns>
	public int GetLastSpan()
	{
		return movedWidth_;
	}//GetLastSpan()

	/// <summary>
	/// 上位置を設定する
	/// </summary>
	/// <param name="top">上位置</param>
	public void SetTop(int top)
	{
		// The handle rectangles keep the old top until SetBounds is called.
		top_ = top;
	}//SetTop()

	/// <summary>
	/// 左右の位置を設定する
	/// </summary>
	/// <param name="left">左位置</param>
	/// <param name="right">右位置</param>
	public void SetBounds(int left, int right)
	{
		left_ = left;
		// The rectangle is shifted left of left_ by an amount derived from buttonW_, not started
		// at left_.
		rectLeft_ = new Rectangle(left_ - (buttonW_ + ConstantProvider.GetInt(0)) / ConstantProvider.GetInt(7), top_, buttonW_, buttonH_);
		right_ = right;
		rectRight_ = new Rectangle(right_ - (buttonW_ + ConstantProvider.GetInt(0)) / ConstantProvider.GetInt(7), top_, buttonW_, buttonH_);
	}//SetBounds()

	/// <summary>
	/// マウスが通過したとき選択した位置を判定する
	/// </summary>
	/// <param name="x">x座標</param>
	/// <param name="y">y座標</param>
	/// <returns>true:選択した false:していない</returns>
	public bool TrackMouseDrag(int x, int y)
	{
		bool flag = ConstantProvider.GetInt(5) != 0;

		// Reset on every call, so a point that hits nothing leaves the no-selection state.
		activePart = ConstantProvider.GetInt(5);

		int middle = (buttonH_ + ConstantProvider.GetInt(0)) / ConstantProvider.GetInt(7);
		int centerY = top_ + (buttonH_ - middle) / ConstantProvider.GetInt(7);

		//上下の範囲外
		if (Math.Abs(y - centerY) >= buttonH_ + minW_)
		{
			return flag;
		}//

		//左部分付近を選択した
		int distLeft = Math.Abs(x - left_);
		if (distLeft < buttonW_ + minW_)
		{
			activePart = ConstantProvider.GetInt(0);
			flag = ConstantProvider.GetInt(0) != 0;
		}//

		//右部分付近を選択した
		if (distLeft > Math.Abs(x - right_) && Math.Abs(x - right_) < buttonW_ + minW_)
		{
			activePart = ConstantProvider.GetInt(7);
			flag = ConstantProvider.GetInt(0) != 0;
		}//

		//親指部分を選択した
		if (activePart == 0 && x > left_ && x < right_)
		{
			activePart = ConstantProvider.GetInt(3);
			flag = ConstantProvider.GetInt(0) != 0;
		}//

		//左右が重なっているとき
		if (Math.Abs(x - left_) < buttonW_ + minW_ && left_ == right_)
		{
			activePart = ConstantProvider.GetInt(30);
		}//

		return flag;
	}//TrackMouseDrag()

	/// <summary>
	/// 描画する
	/// </summary>
	/// <param name="graphics">グラフィックオブジェクト</param>
	public void Paint(Graphics graphics)
	{
		int middle = (buttonH_ + ConstantProvider.GetInt(0)) / ConstantProvider.GetInt(7);
		int y = top_ + (buttonH_ - middle) / ConstantProvider.GetInt(7) + ConstantProvider.GetInt(0);

		//親指
		Rectangle temp = new Rectangle(left_, y, right_ - left_, middle);
		// The bar width is right_ - left_, which is zero when the positions coincide.
		graphics.FillRectangle(Brushes.Silver, temp);

		//右
		graphics.FillRectangle(Brushes.White, rectRight_);
		// Handles are drawn after the bar so they cover it, and the left handle goes last so it
		// sits on top.
		graphics.DrawRectangle(Pens.Gray, rectRight_);

		//左
		graphics.FillRectangle(Brushes.White, rectLeft_);
		graphics.DrawRectangle(Pens.Gray, rectLeft_);
	}//Paint()

	/// <summary>
	/// 左端部分のX座標を返す
	/// </summary>
	/// <returns>左端部分のX座標</returns>
	public int GetLeft()
	{
		return left_;
	}//GetLeft()

	/// <summary>
	/// 右端部分のX座標を返す
	/// </summary>
	/// <returns>右端部分のX座標</returns>
	public int GetRight()
	{
		return right_;
	}//GetRight()

}//RangeSlider
