INSERT INTO PCI_WHEELSIZE_API_ADAP_BCD_BORE
(Row_ID, ADAP_ID, Part_Number, Revision, Adapter_Color, Description, Pattern_Number, Quantity_Studs, Bolt_Circle_Diameter_mm, BCD_Common_Name, Internal_BCD_ID, Bore_Diameter, Bore_Depth, Bore_Rank, CURRENT, SALES_RANK)
VALUES
(1, 101, '5114-301', 3, 'Blue', 'Hub adapter 5x114.3 bore 64.1', 511, 5, 114.3, '5 x 4.5"', 21, 64.1, 18.5, 1, 1, 2),
(2, 102, '5114-302', 1, 'Red', 'Hub adapter 5x114.3 bore 67.1', 511, 5, 114.3, '5 x 4.5"', 21, 67.1, 20.0, 2, 1, 5),
(3, 103, '5112-201', 2, 'Green', 'Hub adapter 5x112 bore 57.1', 512, 5, 112, '5 x 112', 22, 57.1, 16.0, 1, 1, 3),
(4, 104, '4100-101', 1, 'Black', 'Hub adapter 4x100 bore 56.1', 410, 4, 100, '4 x 100', 11, 56.1, 15.5, 1, 1, 7);
