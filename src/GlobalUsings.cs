// ArchiveReader lives in namespace OVLMBNajrVvfIuqMaD (SaveData.4.cs names it so); the files that
// name it plainly reach it through this alias.
global using ArchiveReader = OVLMBNajrVvfIuqMaD.ArchiveReader;
