// Stand-in for NGUI's UISlider (the UI library is not rebuilt): a progress bar the player drags; the value and onChange come from UIProgressBar.
public class UISlider : UIProgressBar { }
