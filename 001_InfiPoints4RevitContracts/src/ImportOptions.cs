/*
 * Settings object passed to IImportDialogService.ShowImport; every property starts as an empty
 * string, zero or false.
 */
namespace InfiPoints4RevitContracts;

public class ImportOptions
{
    /// <summary>
    /// Paths start as empty strings rather than null.
    /// </summary>
    public string ImportFilePath { get; set; } = "";
    public string TextureFolderPath { get; set; } = "";
    public double PipeDiam { get; set; } = 0.0;
    public double PipeSlope { get; set; } = 0.0;
    public bool   LoadTexture    { get; set; } = false;
    public bool   CutoutTexture  { get; set; } = false;
    public bool   LabelPiping    { get; set; } = false;
    public bool   RemoveElmNo    { get; set; } = false;
}
